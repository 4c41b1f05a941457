/*
 * Converts a normal-map effect timeline track to and from a binary stream through the SerialBoost
 * serializer base class. SerializeInner writes the common track header of name, targetName,
 * propertyName and interpolation. It then writes a channel, three light direction strings, the
 * normal map string and two colors. DeserializeInner reads the same fields back in the same order
 * into the target object it is given. The stream layout is positional, with no field tags, so the
 * two methods must change together.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;

namespace BoostSerializers
{
  public class Tomahawk_Runtime_Timeline_NormalMapEffectTrack : BoostSerializer
  {
    public override string TypeName
    {
      get { return "Tomahawk.Runtime.Timeline.NormalMapEffectTrack"; }
    }

    public override string ShortTypeName
    {
      get { return "NormalMapEffectTrack"; }
    }

    public override object CreateInstance()
    {
      return new NormalMapEffectTrack();
    }

    /// <summary>
    /// Nothing is written around the fields, so the outer and inner encodings of this type are the
    /// same bytes.
    /// </summary>
    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
      this.SerializeInner(obj2Serialize, writer);
    }
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
      NormalMapEffectTrack normalMapEffectTrack = obj2Serialize as NormalMapEffectTrack;
      // A null string is written as an empty string, so after a round trip a null name,
      // targetName, propertyName or any other string field here comes back as empty text rather
      // than null.
      writer.Write((normalMapEffectTrack.name != null ? normalMapEffectTrack.name : ""));
      writer.Write((normalMapEffectTrack.targetName != null ? normalMapEffectTrack.targetName : ""));
      writer.Write((normalMapEffectTrack.propertyName != null ? normalMapEffectTrack.propertyName : ""));
      // The interpolation enum travels as its int value, and DeserializeInner casts it back
      // without a range check, so each enum member's number must stay fixed once data has been
      // saved.
      writer.Write((int)normalMapEffectTrack.interpolation);
      writer.Write((normalMapEffectTrack.channel != null ? normalMapEffectTrack.channel : ""));
      writer.Write((normalMapEffectTrack.lightDirX != null ? normalMapEffectTrack.lightDirX : ""));
      writer.Write((normalMapEffectTrack.lightDirY != null ? normalMapEffectTrack.lightDirY : ""));
      writer.Write((normalMapEffectTrack.lightDirZ != null ? normalMapEffectTrack.lightDirZ : ""));
      writer.Write((normalMapEffectTrack.normalMap != null ? normalMapEffectTrack.normalMap : ""));
      // The light color is stored as R, G, B, A, then the ambient color in the same channel order,
      // eight values in all. The reader pulls each one back with ReadByte.
      writer.Write(normalMapEffectTrack.lightColor.R);
      writer.Write(normalMapEffectTrack.lightColor.G);
      writer.Write(normalMapEffectTrack.lightColor.B);
      writer.Write(normalMapEffectTrack.lightColor.A);
      writer.Write(normalMapEffectTrack.ambientColor.R);
      writer.Write(normalMapEffectTrack.ambientColor.G);
      writer.Write(normalMapEffectTrack.ambientColor.B);
      writer.Write(normalMapEffectTrack.ambientColor.A);
    }
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
      NormalMapEffectTrack normalMapEffectTrack = targetObj as NormalMapEffectTrack;
      // Reads must mirror SerializeInner field for field. Swapping two lines here shifts every
      // later value, for example reading a string where the interpolation int was written.
      normalMapEffectTrack.name = reader.ReadString();
      normalMapEffectTrack.targetName = reader.ReadString();
      normalMapEffectTrack.propertyName = reader.ReadString();
      normalMapEffectTrack.interpolation = (BaseTrack.InterpolationMethod)reader.ReadInt32();
      normalMapEffectTrack.channel = reader.ReadString();
      normalMapEffectTrack.lightDirX = reader.ReadString();
      normalMapEffectTrack.lightDirY = reader.ReadString();
      normalMapEffectTrack.lightDirZ = reader.ReadString();
      normalMapEffectTrack.normalMap = reader.ReadString();
      normalMapEffectTrack.lightColor.R = reader.ReadByte();
      normalMapEffectTrack.lightColor.G = reader.ReadByte();
      normalMapEffectTrack.lightColor.B = reader.ReadByte();
      normalMapEffectTrack.lightColor.A = reader.ReadByte();
      normalMapEffectTrack.ambientColor.R = reader.ReadByte();
      normalMapEffectTrack.ambientColor.G = reader.ReadByte();
      normalMapEffectTrack.ambientColor.B = reader.ReadByte();
      normalMapEffectTrack.ambientColor.A = reader.ReadByte();
    }
  }
}
