/*
 * Serializes a texture offset effect track: the common track header, a channel string, the offsetX
 * and offsetY strings, and two numeric default offsets. DeserializeInner mirrors the write
 * sequence exactly, because the stream holds the values back to back with nothing to identify
 * them.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;

namespace BoostSerializers
{
  public class Tomahawk_Runtime_Timeline_TextureOffsetEffectTrack : BoostSerializer
  {
    public override string TypeName
    {
      get { return "Tomahawk.Runtime.Timeline.TextureOffsetEffectTrack"; }
    }

    public override string ShortTypeName
    {
      get { return "TextureOffsetEffectTrack"; }
    }

    public override object CreateInstance()
    {
      return new TextureOffsetEffectTrack();
    }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
      this.SerializeInner(obj2Serialize, writer);
    }
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
      TextureOffsetEffectTrack textureOffsetEffectTrack = obj2Serialize as TextureOffsetEffectTrack;
      // Null strings become empty strings on write, so they are read back as empty, not null.
      writer.Write((textureOffsetEffectTrack.name != null ? textureOffsetEffectTrack.name : ""));
      writer.Write((textureOffsetEffectTrack.targetName != null ? textureOffsetEffectTrack.targetName : ""));
      writer.Write((textureOffsetEffectTrack.propertyName != null ? textureOffsetEffectTrack.propertyName : ""));
      writer.Write((int)textureOffsetEffectTrack.interpolation);
      writer.Write((textureOffsetEffectTrack.channel != null ? textureOffsetEffectTrack.channel : ""));
      writer.Write((textureOffsetEffectTrack.offsetX != null ? textureOffsetEffectTrack.offsetX : ""));
      writer.Write((textureOffsetEffectTrack.offsetY != null ? textureOffsetEffectTrack.offsetY : ""));
      // The default offsets close the record, and the reader takes them as two ReadSingle values,
      // so the stream stays aligned only while they are written as single-precision floats.
      writer.Write(textureOffsetEffectTrack.defaultOffsetX);
      writer.Write(textureOffsetEffectTrack.defaultOffsetY);
    }
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
      TextureOffsetEffectTrack textureOffsetEffectTrack = targetObj as TextureOffsetEffectTrack;
      textureOffsetEffectTrack.name = reader.ReadString();
      textureOffsetEffectTrack.targetName = reader.ReadString();
      textureOffsetEffectTrack.propertyName = reader.ReadString();
      // The stored int is cast back to BaseTrack.InterpolationMethod without validation.
      textureOffsetEffectTrack.interpolation = (BaseTrack.InterpolationMethod)reader.ReadInt32();
      textureOffsetEffectTrack.channel = reader.ReadString();
      textureOffsetEffectTrack.offsetX = reader.ReadString();
      textureOffsetEffectTrack.offsetY = reader.ReadString();
      // defaultOffsetX comes before defaultOffsetY to match the write order. Swapping these lines
      // would exchange the two values without any error.
      textureOffsetEffectTrack.defaultOffsetX = reader.ReadSingle();
      textureOffsetEffectTrack.defaultOffsetY = reader.ReadSingle();
    }
  }
}
