/*
 * Converts an UnlockableDefinitions object to and from a SerialBoost binary stream. The object is
 * two optional lists, Artworks and then Medals, and each list is encoded the same way.
 * SerializeInner writes, and DeserializeInner reads back in the same order. The items themselves
 * go through SerializeObjectField and DeserializeObjectField, which let the UnlockableArtwork and
 * UnlockableMedal serializers handle each entry. CreateInstance supplies the empty object that
 * DeserializeInner fills.
 */
using System;

using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_Unlockables_UnlockableDefinitions : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Logic.Unlockables.UnlockableDefinitions";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "UnlockableDefinitions";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Logic.Unlockables.UnlockableDefinitions();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        /// <summary>
        /// Layout per list: a Boolean saying whether the list is non-null, then, only if true, an
        /// Int32 Count and each item in enumeration order. For example, two artworks and a null
        /// Medals list give true, 2, artwork, artwork, false.
        /// </summary>
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            global::RotoGame.Logic.Unlockables.UnlockableDefinitions entityToSerialize = obj2Serialize as global::RotoGame.Logic.Unlockables.UnlockableDefinitions;
            // The null flag comes first so the reader knows whether a count follows; a null list
            // writes just this one Boolean.
            writer.Write(entityToSerialize.Artworks != null);
            if (entityToSerialize.Artworks != null)
            {
                writer.Write(entityToSerialize.Artworks.Count);
                // The items are written in the list's enumeration order, and the reader appends
                // them in that same order, so ordering survives a round trip.
                foreach (global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableArtwork item in entityToSerialize.Artworks)
                    this.SerializeObjectField(writer, item);
            }
            writer.Write(entityToSerialize.Medals != null);
            if (entityToSerialize.Medals != null)
            {
                writer.Write(entityToSerialize.Medals.Count);
                foreach (global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableMedal item2 in entityToSerialize.Medals)
                    this.SerializeObjectField(writer, item2);
            }
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            // A targetObj of any other type makes the as-cast return null, and the first list
            // assignment then throws.
            global::RotoGame.Logic.Unlockables.UnlockableDefinitions entityToSerialize = targetObj as global::RotoGame.Logic.Unlockables.UnlockableDefinitions;
            // This mirrors the writer: false sets Artworks to null; true reads a count and then
            // that many artworks, each appended to a new list.
            if (reader.ReadBoolean())
            {
                entityToSerialize.Artworks = new SerializableList<global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableArtwork>();
                int num = reader.ReadInt32();
                // The loop counts down from the stored count, so a zero or negative count leaves
                // an empty list and reads no items.
                while (num > 0)
                {
                    global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableArtwork item = this.DeserializeObjectField<global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableArtwork>(reader);
                    entityToSerialize.Artworks.Add(item);
                    num--;
                }
            }
            else
            {
                entityToSerialize.Artworks = null;
            }
            // Medals are read after Artworks because the writer emits them in that order.
            if (reader.ReadBoolean())
            {
                entityToSerialize.Medals = new SerializableList<global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableMedal>();
                int num2 = reader.ReadInt32();
                while (num2 > 0)
                {
                    global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableMedal item2 = this.DeserializeObjectField<global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableMedal>(reader);
                    entityToSerialize.Medals.Add(item2);
                    num2--;
                }
            }
            else
            {
                entityToSerialize.Medals = null;
            }
        }
        #endregion 
    }
}
