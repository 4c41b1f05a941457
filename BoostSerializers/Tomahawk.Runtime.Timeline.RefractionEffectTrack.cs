/*
 * Converts a refraction effect track to and from binary form. It stores the common track header,
 * then a channel string and the horizontal and vertical displacement strings. Values are
 * positional, so the write order in SerializeInner and the read order in DeserializeInner define
 * the format together. Adding a field means adding it at the same point in both methods.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;

namespace BoostSerializers
{
  public class Tomahawk_Runtime_Timeline_RefractionEffectTrack : BoostSerializer
  {
    public override string TypeName
    {
      get { return "Tomahawk.Runtime.Timeline.RefractionEffectTrack"; }
    }

    public override string ShortTypeName
    {
      get { return "RefractionEffectTrack"; }
    }

    public override object CreateInstance()
    {
      return new RefractionEffectTrack();
    }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
      // No wrapper data comes before the fields, so Serialize and SerializeInner produce the same
      // bytes.
      this.SerializeInner(obj2Serialize, writer);
    }
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
      RefractionEffectTrack refractionEffectTrack = obj2Serialize as RefractionEffectTrack;
      writer.Write((refractionEffectTrack.name != null ? refractionEffectTrack.name : ""));
      writer.Write((refractionEffectTrack.targetName != null ? refractionEffectTrack.targetName : ""));
      writer.Write((refractionEffectTrack.propertyName != null ? refractionEffectTrack.propertyName : ""));
      writer.Write((int)refractionEffectTrack.interpolation);
      // channel, displacementX and displacementY follow the same null-to-empty rule as the header
      // strings, so a null comes back as an empty string.
      writer.Write((refractionEffectTrack.channel != null ? refractionEffectTrack.channel : ""));
      writer.Write((refractionEffectTrack.displacementX != null ? refractionEffectTrack.displacementX : ""));
      writer.Write((refractionEffectTrack.displacementY != null ? refractionEffectTrack.displacementY : ""));
    }
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
      RefractionEffectTrack refractionEffectTrack = targetObj as RefractionEffectTrack;
      refractionEffectTrack.name = reader.ReadString();
      refractionEffectTrack.targetName = reader.ReadString();
      refractionEffectTrack.propertyName = reader.ReadString();
      // The enum is rebuilt by casting the stored int, with no check that the int names a defined
      // member.
      refractionEffectTrack.interpolation = (BaseTrack.InterpolationMethod)reader.ReadInt32();
      refractionEffectTrack.channel = reader.ReadString();
      refractionEffectTrack.displacementX = reader.ReadString();
      refractionEffectTrack.displacementY = reader.ReadString();
    }
  }
}
