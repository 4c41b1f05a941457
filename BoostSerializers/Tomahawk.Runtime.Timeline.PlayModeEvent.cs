/*
 * Writes and reads a play-mode event as three positional values: time, label and mode. The order
 * used in SerializeInner and DeserializeInner must match exactly.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;

namespace BoostSerializers
{
  public class Tomahawk_Runtime_Timeline_PlayModeEvent : BoostSerializer
  {
    public override string TypeName
    {
      get { return "Tomahawk.Runtime.Timeline.PlayModeEvent"; }
    }

    public override string ShortTypeName
    {
      get { return "PlayModeEvent"; }
    }

    public override object CreateInstance()
    {
      return new PlayModeEvent();
    }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
      this.SerializeInner(obj2Serialize, writer);
    }
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
      PlayModeEvent playModeEvent = obj2Serialize as PlayModeEvent;
      writer.Write(playModeEvent.time);
      // A null label is written as an empty string, so it deserializes as empty text, not null.
      writer.Write((playModeEvent.label != null ? playModeEvent.label : ""));
      writer.Write((int)playModeEvent.mode);
    }
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
      PlayModeEvent playModeEvent = targetObj as PlayModeEvent;
      playModeEvent.time = reader.ReadSingle();
      playModeEvent.label = reader.ReadString();
      // The int is cast to SyncGroup.PlayMode without a check, so an unknown number survives as an
      // unnamed enum value.
      playModeEvent.mode = (SyncGroup.PlayMode)reader.ReadInt32();
    }
  }
}
