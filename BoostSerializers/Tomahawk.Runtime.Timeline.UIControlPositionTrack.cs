/*
 * Converts a UI control position track to and from binary: the common track header, then the x and
 * y strings. Both methods share one positional layout, so any change to the write sequence needs
 * the same change to the read sequence.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;

namespace BoostSerializers
{
  public class Tomahawk_Runtime_Timeline_UIControlPositionTrack : BoostSerializer
  {
    public override string TypeName
    {
      get { return "Tomahawk.Runtime.Timeline.UIControlPositionTrack"; }
    }

    public override string ShortTypeName
    {
      get { return "UIControlPositionTrack"; }
    }

    public override object CreateInstance()
    {
      return new UIControlPositionTrack();
    }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
      this.SerializeInner(obj2Serialize, writer);
    }
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
      UIControlPositionTrack uIControlPositionTrack = obj2Serialize as UIControlPositionTrack;
      // Each string, whether header or coordinate, is written as empty text when null, so loading
      // gives empty strings where the nulls were.
      writer.Write((uIControlPositionTrack.name != null ? uIControlPositionTrack.name : ""));
      writer.Write((uIControlPositionTrack.targetName != null ? uIControlPositionTrack.targetName : ""));
      writer.Write((uIControlPositionTrack.propertyName != null ? uIControlPositionTrack.propertyName : ""));
      writer.Write((int)uIControlPositionTrack.interpolation);
      writer.Write((uIControlPositionTrack.x != null ? uIControlPositionTrack.x : ""));
      writer.Write((uIControlPositionTrack.y != null ? uIControlPositionTrack.y : ""));
    }
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
      UIControlPositionTrack uIControlPositionTrack = targetObj as UIControlPositionTrack;
      uIControlPositionTrack.name = reader.ReadString();
      uIControlPositionTrack.targetName = reader.ReadString();
      uIControlPositionTrack.propertyName = reader.ReadString();
      // The int read here is cast to the interpolation enum without checking that it names a
      // defined member.
      uIControlPositionTrack.interpolation = (BaseTrack.InterpolationMethod)reader.ReadInt32();
      // x must be read before y to match the writer. Reversing them would swap the coordinates
      // without any error.
      uIControlPositionTrack.x = reader.ReadString();
      uIControlPositionTrack.y = reader.ReadString();
    }
  }
}
