/*
 * Converts one HighscoreEntry to and from a SerialBoost stream as StageId, Author, and then Score.
 * Highscores calls into this through the object-field helpers for each item in its Entries list.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Storage_Highscores_HighscoreEntry : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Storage.Highscores.HighscoreEntry";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "HighscoreEntry";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Storage.Highscores.HighscoreEntry();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            global::RotoGame.Storage.Highscores.HighscoreEntry entityToSerialize = obj2Serialize as global::RotoGame.Storage.Highscores.HighscoreEntry;
            // A null StageId or Author is written as an empty string, so a round trip turns null
            // into "".
            writer.Write(entityToSerialize.StageId != null ? entityToSerialize.StageId : "");
            writer.Write(entityToSerialize.Author != null ? entityToSerialize.Author : "");
            // The reader takes Score back with ReadInt32, so the two sides stay in step only while
            // Score is written as a 32-bit integer.
            writer.Write(entityToSerialize.Score);
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            global::RotoGame.Storage.Highscores.HighscoreEntry entityToSerialize = targetObj as global::RotoGame.Storage.Highscores.HighscoreEntry;
            // The two strings are read in write order; they are not tagged, so reordering them
            // would swap stage and author.
            entityToSerialize.StageId = reader.ReadString();
            entityToSerialize.Author = reader.ReadString();
            entityToSerialize.Score = reader.ReadInt32();
        }
        #endregion 
    }
}
