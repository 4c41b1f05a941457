/*
 * Converts one SaveGameIndex entry to and from a SerialBoost stream as two strings, PlayerGamertag
 * followed by SaveGameFile. GameOptions serializes each item of its GameSaves list through this
 * class.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Storage_GameOptions_SaveGameIndex : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Storage.GameOptions.SaveGameIndex";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "SaveGameIndex";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Storage.GameOptions.SaveGameIndex();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            global::RotoGame.Storage.GameOptions.SaveGameIndex entityToSerialize = obj2Serialize as global::RotoGame.Storage.GameOptions.SaveGameIndex;
            // Nulls are written as empty strings, so after a round trip a missing gamertag or file
            // name comes back as "", not null.
            writer.Write(entityToSerialize.PlayerGamertag != null ? entityToSerialize.PlayerGamertag : "");
            writer.Write(entityToSerialize.SaveGameFile != null ? entityToSerialize.SaveGameFile : "");
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            global::RotoGame.Storage.GameOptions.SaveGameIndex entityToSerialize = targetObj as global::RotoGame.Storage.GameOptions.SaveGameIndex;
            // Both fields are strings with no tag between them, so the read order must match the
            // write order exactly or the two values swap.
            entityToSerialize.PlayerGamertag = reader.ReadString();
            entityToSerialize.SaveGameFile = reader.ReadString();
        }
        #endregion 
    }
}
