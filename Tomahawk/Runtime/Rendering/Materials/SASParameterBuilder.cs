/*
 * Maps an effect parameter's semantic name, ignoring case, to a SASParameter subclass, creates an
 * instance of it and initializes it from the parameter. The static constructor fills the lookup
 * table once before Build first runs. Several semantics share one class, and any parameter whose
 * semantic is null or not in the table still gets a plain SASParameter, so Build always returns an
 * initialized object.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
  public static class SASParameterBuilder
  {
    public static Dictionary<string, Type> table;

    static SASParameterBuilder()
    {
      // With OrdinalIgnoreCase, "worldView" and "WORLDVIEW" find the same entry, and
      // Dictionary.Add throws on a duplicate key, so each name may appear only once under this
      // comparer.
      Dictionary<string, Type> aTable = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

      aTable.Add("STANDARDSGLOBAL", typeof(SASScriptParameter));
      aTable.Add("HEIGHT", typeof(SASViewportParameter));
      // FARCLIP and NEARCLIP build the same class, so the created object learns which one it
      // serves only from the EffectParameter given to Initialize.
      aTable.Add("FARCLIP", typeof(SASClipParameter));
      aTable.Add("NEARCLIP", typeof(SASClipParameter));
      aTable.Add("FOV", typeof(SASFovParameter));
      aTable.Add("ASPECTRATIO", typeof(SASAspectRatioParameter));
      aTable.Add("TIME", typeof(SASTimeParameter));
      aTable.Add("RANDOM", typeof(SASRandomParameter));
      aTable.Add("ELAPSEDTIME", typeof(SASTimeParameter));
      aTable.Add("POSITION", typeof(SASPositionParameter));
      aTable.Add("DIRECTION", typeof(SASDirectionParameter));
      aTable.Add("DIFFUSE", typeof(SASDiffuseParameter));
      aTable.Add("SPECULAR", typeof(SASSpecularParameter));
      aTable.Add("AMBIENT", typeof(SASAmbientParameter));
      aTable.Add("DIFFUSEMAP", typeof(SASTextureParameter));
      aTable.Add("NORMALMAP", typeof(SASTextureParameter));
      aTable.Add("SPECULARMAP", typeof(SASTextureParameter));
      aTable.Add("ENVIRONMENTMAP", typeof(SASTextureParameter));
      aTable.Add("LIGHTMAP", typeof(SASTextureParameter));
      aTable.Add("RENDERCOLORTARGET", typeof(SASRenderTargetParameter));
      aTable.Add("RENDERDEPTHSTENCILTARGET", typeof(SASDepthStencilParameter));
      aTable.Add("VIEWPORTPIXELSIZE", typeof(SASViewportPixelSizeParameter));
      // All 24 transform semantics from here on share SASTransformParameter.
      aTable.Add("WORLD", typeof(SASTransformParameter));
      aTable.Add("VIEW", typeof(SASTransformParameter));
      aTable.Add("PROJECTION", typeof(SASTransformParameter));
      aTable.Add("WORLDVIEW", typeof(SASTransformParameter));
      aTable.Add("VIEWPROJECTION", typeof(SASTransformParameter));
      aTable.Add("WORLDVIEWPROJECTION", typeof(SASTransformParameter));
      aTable.Add("WORLDINVERSE", typeof(SASTransformParameter));
      aTable.Add("VIEWINVERSE", typeof(SASTransformParameter));
      aTable.Add("PROJECTIONINVERSE", typeof(SASTransformParameter));
      aTable.Add("WORLDVIEWINVERSE", typeof(SASTransformParameter));
      aTable.Add("VIEWPROJECTIONINVERSE", typeof(SASTransformParameter));
      aTable.Add("WORLDVIEWPROJECTIONINVERSE", typeof(SASTransformParameter));
      aTable.Add("WORLDTRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("VIEWTRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("PROJECTIONTRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("WORLDVIEWTRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("VIEWPROJECTIONTRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("WORLDVIEWPROJECTIONTRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("WORLDINVERSETRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("VIEWINVERSETRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("PROJECTIONINVERSETRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("WORLDVIEWINVERSETRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("VIEWPROJECTIONINVERSETRANSPOSE", typeof(SASTransformParameter));
      aTable.Add("WORLDVIEWPROJECTIONINVERSETRANSPOSE", typeof(SASTransformParameter));

      // The shared field is set only after the table is complete, so Build never sees a
      // half-filled table.
      table = aTable;
    }

    public static SASParameter Build(EffectParameter parameter)
    {
      Type t = null;
      SASParameter result = null;

      // The null check comes first because Dictionary.TryGetValue throws on a null key. A
      // parameter with semantic "Time" finds SASTimeParameter here.
      if ((parameter.Semantic != null) &&
          (table.TryGetValue(parameter.Semantic, out t) == true))
      {
        // Activator.CreateInstance needs a public parameterless constructor on every type in the
        // table.
        result = Activator.CreateInstance(t) as SASParameter;
        result.Initialize(parameter);
        return result;
      }
      else
      {
        // Unknown or missing semantics fall back to the base class, which is initialized the same
        // way.
        result = new SASParameter();
        result.Initialize(parameter);
        return result;
      }
    }
  }
}
