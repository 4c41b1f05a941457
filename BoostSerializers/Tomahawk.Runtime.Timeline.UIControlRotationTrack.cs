/*
 * Writes and reads a UI control rotation track: the common header of name, targetName,
 * propertyName and interpolation, then one rotation string. Both directions follow the same field
 * order, and the binary layout depends on that order.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;

namespace BoostSerializers
{
  public class Tomahawk_Runtime_Timeline_UIControlRotationTrack : BoostSerializer
  {
    public override string TypeName
    {
      get { return "Tomahawk.Runtime.Timeline.UIControlRotationTrack"; }
    }

    public override string ShortTypeName
    {
      get { return "UIControlRotationTrack"; }
    }

    public override object CreateInstance()
    {
      return new UIControlRotationTrack();
    }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
      // No extra data is added around the fields, so both entry points yield identical bytes.
      this.SerializeInner(obj2Serialize, writer);
    }
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
      UIControlRotationTrack uIControlRotationTrack = obj2Serialize as UIControlRotationTrack;
      writer.Write((uIControlRotationTrack.name != null ? uIControlRotationTrack.name : ""));
      writer.Write((uIControlRotationTrack.targetName != null ? uIControlRotationTrack.targetName : ""));
      writer.Write((uIControlRotationTrack.propertyName != null ? uIControlRotationTrack.propertyName : ""));
      writer.Write((int)uIControlRotationTrack.interpolation);
      // A null rotation is stored as an empty string and comes back as empty text, not null.
      writer.Write((uIControlRotationTrack.rotation != null ? uIControlRotationTrack.rotation : ""));
    }
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
      UIControlRotationTrack uIControlRotationTrack = targetObj as UIControlRotationTrack;
      uIControlRotationTrack.name = reader.ReadString();
      uIControlRotationTrack.targetName = reader.ReadString();
      uIControlRotationTrack.propertyName = reader.ReadString();
      // The interpolation int is cast back without a check, so an unknown number becomes an
      // unnamed enum value.
      uIControlRotationTrack.interpolation = (BaseTrack.InterpolationMethod)reader.ReadInt32();
      uIControlRotationTrack.rotation = reader.ReadString();
    }
  }
}
