/*
 * Stores a RevealRoomAction as a single string, its Target. Serialize forwards to SerializeInner,
 * and DeserializeInner assigns the read value to an existing instance rather than creating a new
 * one.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_RevealRoomAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.RevealRoomAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "RevealRoomAction";
            }
        }
        public override object CreateInstance() {
            return new RevealRoomAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _revealRoomAction = obj2Serialize as RevealRoomAction;
            // Null becomes "" on write, so a round trip turns a null Target into an empty string.
            writer.Write(_revealRoomAction.Target != null ? _revealRoomAction.Target : "");
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            // Passing anything but a RevealRoomAction leaves this null, and the next line then
            // throws.
            var _revealRoomAction = targetObj as RevealRoomAction;
            _revealRoomAction.Target = reader.ReadString();
        }
    }
}
