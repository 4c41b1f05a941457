/*
 * Converts one MapObjectState to and from a SerialBoost binary stream as a name, three flags and a
 * sprite number. SerializeInner and DeserializeInner use the same order: Name, Visible, Visited,
 * Enabled, Sprite.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Storage_MapObjectState : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Storage.MapObjectState";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "MapObjectState";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Storage.MapObjectState();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            global::RotoGame.Storage.MapObjectState entityToSerialize = obj2Serialize as global::RotoGame.Storage.MapObjectState;
            // A null Name is written as "", so the object reads back with an empty name rather
            // than null.
            writer.Write(entityToSerialize.Name != null ? entityToSerialize.Name : "");
            writer.Write(entityToSerialize.Visible);
            writer.Write(entityToSerialize.Visited);
            writer.Write(entityToSerialize.Enabled);
            // The reader takes Sprite back with ReadInt32, so it must be written as a 32-bit
            // integer to keep the two sides aligned.
            writer.Write(entityToSerialize.Sprite);
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            global::RotoGame.Storage.MapObjectState entityToSerialize = targetObj as global::RotoGame.Storage.MapObjectState;
            // The three Booleans have no labels in the stream, so their read order must match the
            // write order or the flags would land in the wrong fields.
            entityToSerialize.Name = reader.ReadString();
            entityToSerialize.Visible = reader.ReadBoolean();
            entityToSerialize.Visited = reader.ReadBoolean();
            entityToSerialize.Enabled = reader.ReadBoolean();
            entityToSerialize.Sprite = reader.ReadInt32();
        }
        #endregion 
    }
}
