/*
 * Stores a HideRoomAction as nothing but its Target string. Serialize calls SerializeInner
 * directly, and DeserializeInner restores the field on an instance from CreateInstance.
 */
using RotoGame.Logic.MapGame.Actions;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_MapGame_Actions_HideRoomAction : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.MapGame.Actions.HideRoomAction"; }
        }

        public override string ShortTypeName
        {
            get { return "HideRoomAction"; }
        }

        public override object CreateInstance()
        {
            return new HideRoomAction();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            HideRoomAction action = obj2Serialize as HideRoomAction;
            // A null Target is saved as an empty string, so it is loaded back as empty, not null.
            writer.Write(action.Target != null ? action.Target : "");
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            HideRoomAction action = targetObj as HideRoomAction;
            // Consumes exactly the one string SerializeInner wrote; a field added on one side must
            // be mirrored on the other.
            action.Target = reader.ReadString();
        }
    }
}
