/*
 * Writes and reads a RevealMapPieceAction as its Target string alone. Serialize delegates to
 * SerializeInner, and DeserializeInner sets Target on an instance supplied by the caller.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_RevealMapPieceAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.RevealMapPieceAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "RevealMapPieceAction";
            }
        }
        public override object CreateInstance() {
            return new RevealMapPieceAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _revealMapPieceAction = obj2Serialize as RevealMapPieceAction;
            // Substituting "" for null keeps the write from receiving a null string, and means a
            // null Target reads back as empty.
            writer.Write(_revealMapPieceAction.Target != null ? _revealMapPieceAction.Target : "");
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            // The cast yields null for any other type, and setting Target then throws.
            var _revealMapPieceAction = targetObj as RevealMapPieceAction;
            _revealMapPieceAction.Target = reader.ReadString();
        }
    }
}
