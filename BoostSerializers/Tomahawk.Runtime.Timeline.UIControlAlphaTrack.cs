/*
 * Serializes a UI control alpha track as the common track header of name, targetName, propertyName
 * and interpolation, followed by the alpha string. DeserializeInner reads the fields back in that
 * exact order, since the format has no field markers.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;

namespace BoostSerializers
{
  public class Tomahawk_Runtime_Timeline_UIControlAlphaTrack : BoostSerializer
  {
    public override string TypeName
    {
      get { return "Tomahawk.Runtime.Timeline.UIControlAlphaTrack"; }
    }

    public override string ShortTypeName
    {
      get { return "UIControlAlphaTrack"; }
    }

    public override object CreateInstance()
    {
      return new UIControlAlphaTrack();
    }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
      this.SerializeInner(obj2Serialize, writer);
    }
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
      UIControlAlphaTrack uIControlAlphaTrack = obj2Serialize as UIControlAlphaTrack;
      // Null strings are written as empty text, so a null alpha or header string comes back as an
      // empty string after loading.
      writer.Write((uIControlAlphaTrack.name != null ? uIControlAlphaTrack.name : ""));
      writer.Write((uIControlAlphaTrack.targetName != null ? uIControlAlphaTrack.targetName : ""));
      writer.Write((uIControlAlphaTrack.propertyName != null ? uIControlAlphaTrack.propertyName : ""));
      // Interpolation goes out as an int and returns by an unchecked cast to
      // BaseTrack.InterpolationMethod.
      writer.Write((int)uIControlAlphaTrack.interpolation);
      writer.Write((uIControlAlphaTrack.alpha != null ? uIControlAlphaTrack.alpha : ""));
    }
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
      UIControlAlphaTrack uIControlAlphaTrack = targetObj as UIControlAlphaTrack;
      uIControlAlphaTrack.name = reader.ReadString();
      uIControlAlphaTrack.targetName = reader.ReadString();
      uIControlAlphaTrack.propertyName = reader.ReadString();
      uIControlAlphaTrack.interpolation = (BaseTrack.InterpolationMethod)reader.ReadInt32();
      // The alpha string is the final field in the record, so it must stay the last read to match
      // the writer.
      uIControlAlphaTrack.alpha = reader.ReadString();
    }
  }
}
