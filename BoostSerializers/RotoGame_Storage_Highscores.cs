/*
 * Converts a Highscores table to and from a SerialBoost binary stream. Its only field is an
 * optional list of HighscoreEntry items. SerializeInner writes a non-null flag, a count and each
 * entry through SerializeObjectField. DeserializeInner reverses that and builds a new list, so the
 * entries keep their order across a round trip.
 */
using System;

using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Storage_Highscores : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Storage.Highscores";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "Highscores";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Storage.Highscores();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            global::RotoGame.Storage.Highscores entityToSerialize = obj2Serialize as global::RotoGame.Storage.Highscores;
            // A null Entries list writes just false; a non-null list writes true, its Int32 Count,
            // and then each entry.
            writer.Write(entityToSerialize.Entries != null);
            if (entityToSerialize.Entries != null)
            {
                writer.Write(entityToSerialize.Entries.Count);
                foreach (global::RotoGame.Storage.Highscores.HighscoreEntry item in entityToSerialize.Entries)
                    this.SerializeObjectField(writer, item);
            }
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            // A targetObj that is not a Highscores becomes null through the as-cast, and the
            // Entries assignment would then throw.
            global::RotoGame.Storage.Highscores entityToSerialize = targetObj as global::RotoGame.Storage.Highscores;
            // False restores Entries as null, keeping a null list distinct from an empty one,
            // which is stored as true followed by 0.
            if (reader.ReadBoolean())
            {
                entityToSerialize.Entries = new SerializableList<global::RotoGame.Storage.Highscores.HighscoreEntry>();
                // The loop reads exactly this many entries. Zero or a negative count yields an
                // empty list and consumes no further bytes.
                int num = reader.ReadInt32();
                while (num > 0)
                {
                    global::RotoGame.Storage.Highscores.HighscoreEntry item = this.DeserializeObjectField<global::RotoGame.Storage.Highscores.HighscoreEntry>(reader);
                    entityToSerialize.Entries.Add(item);
                    num--;
                }
            }
            else
            {
                entityToSerialize.Entries = null;
            }
        }
        #endregion 
    }
}
