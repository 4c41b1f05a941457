/*
 * Encodes a sync group as its name, a list of tracks and a list of events, then play mode, time
 * scale and current time. A presence flag comes before each list, so null and empty lists stay
 * distinct. List elements are handed to the base class's SerializeObjectField and
 * DeserializeObjectField helpers. DeserializeInner builds new SerializableList instances and reads
 * everything in the order the writer emits it.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using System;
using Tomahawk.Runtime.Timeline;

namespace BoostSerializers
{
  public class Tomahawk_Runtime_Timeline_SyncGroup : BoostSerializer
  {
    public override string TypeName
    {
      get { return "Tomahawk.Runtime.Timeline.SyncGroup"; }
    }

    public override string ShortTypeName
    {
      get { return "SyncGroup"; }
    }

    public override object CreateInstance()
    {
      return new SyncGroup();
    }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
      this.SerializeInner(obj2Serialize, writer);
    }
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
      SyncGroup syncGroup = obj2Serialize as SyncGroup;
      writer.Write((syncGroup.name != null ? syncGroup.name : ""));
      // The flag is true for an empty list too. Two tracks, for example, yield true, the count 2,
      // then the two encoded tracks.
      writer.Write(syncGroup.tracks != null);
      if(syncGroup.tracks != null)
      {
        writer.Write(syncGroup.tracks.Count);
        foreach(BaseTrack item in syncGroup.tracks)
        {
          SerializeObjectField<BaseTrack>(writer, item);
        }
      }
      writer.Write(syncGroup.director != null);
      if(syncGroup.director != null)
      {
        writer.Write(syncGroup.director.Count);
        foreach(Event item in syncGroup.director)
        {
          SerializeObjectField<Event>(writer, item);
        }
      }
      // Mode, TimeScale and Time are accessed through their capitalized members and come after
      // both lists in the stream.
      writer.Write((int)syncGroup.Mode);
      writer.Write(syncGroup.TimeScale);
      writer.Write(syncGroup.Time);
    }
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
      SyncGroup syncGroup = targetObj as SyncGroup;
      syncGroup.name = reader.ReadString();
      if(reader.ReadBoolean())
      {
        syncGroup.tracks = new SerializableList<BaseTrack>();
        {
          Int32 i0 = reader.ReadInt32();
          // The loop counts down, so a count of zero or below leaves an empty but non-null list.
          while (i0 > 0)
          {
            BaseTrack item = DeserializeObjectField<BaseTrack>(reader);
            syncGroup.tracks.Add(item);
            i0--;
          }
        }
      }
      else
      {
        // A false flag restores null, which matches a null list at write time.
        syncGroup.tracks = null;
      }
      if(reader.ReadBoolean())
      {
        syncGroup.director = new SerializableList<Event>();
        {
          Int32 i0 = reader.ReadInt32();
          while (i0 > 0)
          {
            Event item = DeserializeObjectField<Event>(reader);
            syncGroup.director.Add(item);
            i0--;
          }
        }
      }
      else
      {
        syncGroup.director = null;
      }
      syncGroup.Mode = (SyncGroup.PlayMode)reader.ReadInt32();
      syncGroup.TimeScale = reader.ReadSingle();
      syncGroup.Time = reader.ReadSingle();
    }
  }
}
