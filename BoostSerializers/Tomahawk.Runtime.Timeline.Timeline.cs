/*
 * Saves and loads a timeline as its name followed by an optional list of sync groups. A presence
 * flag and an element count come before the groups. Each group goes through the base class's
 * SerializeObjectField and DeserializeObjectField helpers.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using System;
using Tomahawk.Runtime.Timeline;

namespace BoostSerializers
{
  public class Tomahawk_Runtime_Timeline_Timeline : BoostSerializer
  {
    public override string TypeName
    {
      get { return "Tomahawk.Runtime.Timeline.Timeline"; }
    }

    public override string ShortTypeName
    {
      get { return "Timeline"; }
    }

    public override object CreateInstance()
    {
      return new Timeline();
    }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
      this.SerializeInner(obj2Serialize, writer);
    }
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
      Timeline timeline = obj2Serialize as Timeline;
      writer.Write((timeline.name != null ? timeline.name : ""));
      // A null list writes only the flag false. An empty list writes true, then a count of 0.
      writer.Write(timeline.groups != null);
      if(timeline.groups != null)
      {
        writer.Write(timeline.groups.Count);
        foreach(SyncGroup item in timeline.groups)
        {
          SerializeObjectField<SyncGroup>(writer, item);
        }
      }
    }
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
      Timeline timeline = targetObj as Timeline;
      timeline.name = reader.ReadString();
      if(reader.ReadBoolean())
      {
        timeline.groups = new SerializableList<SyncGroup>();
        {
          Int32 i0 = reader.ReadInt32();
          // The loop counts down, so a count of 0 or below adds nothing and leaves an empty list.
          // A false flag instead restores null.
          while (i0 > 0)
          {
            SyncGroup item = DeserializeObjectField<SyncGroup>(reader);
            timeline.groups.Add(item);
            i0--;
          }
        }
      }
      else
      {
        timeline.groups = null;
      }
    }
  }
}
