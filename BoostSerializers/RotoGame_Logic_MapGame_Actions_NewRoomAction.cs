/*
 * Reads and writes a NewRoomAction as a single string, its Target. SerializeInner writes it and
 * DeserializeInner reads it back into an existing instance; Serialize only forwards to
 * SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_NewRoomAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.NewRoomAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "NewRoomAction";
            }
        }
        public override object CreateInstance() {
            return new NewRoomAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _newRoomAction = obj2Serialize as NewRoomAction;
            // Null is stored as an empty string, so a null Target deserializes as "" instead.
            writer.Write(_newRoomAction.Target != null ? _newRoomAction.Target : "");
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            // The as-cast requires a NewRoomAction; any other object gives null, and the
            // assignment below then throws.
            var _newRoomAction = targetObj as NewRoomAction;
            _newRoomAction.Target = reader.ReadString();
        }
    }
}
