/*
 * Writes and reads a SelectPoIAction as nothing but its Target string. Serialize adds nothing
 * before it and just calls SerializeInner, and DeserializeInner fills the given instance.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_SelectPoIAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.SelectPoIAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "SelectPoIAction";
            }
        }
        public override object CreateInstance() {
            return new SelectPoIAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _selectPoIAction = obj2Serialize as SelectPoIAction;
            // An empty string stands in for null here, so Target is never null after
            // deserializing.
            writer.Write(_selectPoIAction.Target != null ? _selectPoIAction.Target : "");
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            // The argument must be a SelectPoIAction; otherwise the cast gives null and the
            // assignment throws.
            var _selectPoIAction = targetObj as SelectPoIAction;
            _selectPoIAction.Target = reader.ReadString();
        }
    }
}
