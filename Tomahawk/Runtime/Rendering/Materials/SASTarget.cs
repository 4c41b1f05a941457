/*
 * Reads an effect parameter's "OBJECT" annotation to tell which scene object the parameter is
 * bound to: one of three lights, each accepted in plain, point and spot spellings, or the camera.
 * Names and values are compared without regard to case. Any other value, or no such annotation,
 * gives Unknown.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
  public sealed class SASTarget
  {
    public enum TargetType
    {
      Unknown = 0,
      Light0 = 1,
      Light1 = 2,
      Light2 = 3,
      Camera = 4
    }

    private TargetType type = TargetType.Unknown;

    public TargetType Type
    {
      get
      {
        return this.type;
      }
    }

    public SASTarget(EffectParameter parameter)
    {
      foreach (EffectAnnotation annotation in parameter.Annotations)
      {
        // Every matching annotation is checked, so if there are several, the last one sets the
        // type.
        if (string.Compare(annotation.Name, "OBJECT", true) == 0)
        {
          string value = annotation.GetValueString();

          if ((string.Compare(value, "LIGHT0", true) == 0) ||
              (string.Compare(value, "POINTLIGHT0", true) == 0) ||
              (string.Compare(value, "SPOTLIGHT0", true) == 0))
            this.type = TargetType.Light0;
          else if ((string.Compare(value, "LIGHT1", true) == 0) ||
              (string.Compare(value, "POINTLIGHT1", true) == 0) ||
              (string.Compare(value, "SPOTLIGHT1", true) == 0))
            this.type = TargetType.Light1;
          else if ((string.Compare(value, "LIGHT2", true) == 0) ||
              (string.Compare(value, "POINTLIGHT2", true) == 0) ||
              (string.Compare(value, "SPOTLIGHT2", true) == 0))
            this.type = TargetType.Light2;
          else if (string.Compare(value, "CAMERA", true) == 0)
            this.type = TargetType.Camera;
          else
            this.type = TargetType.Unknown;
        }
      }
    }
  }
}
