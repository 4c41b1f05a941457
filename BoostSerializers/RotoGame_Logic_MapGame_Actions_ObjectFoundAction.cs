/*
 * Stores an ObjectFoundAction as nothing more than its Target string. Serialize passes straight
 * through to SerializeInner, and DeserializeInner assigns the read string to an instance it is
 * given rather than creating one.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_ObjectFoundAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.ObjectFoundAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "ObjectFoundAction";
            }
        }
        public override object CreateInstance() {
            return new ObjectFoundAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _objectFoundAction = obj2Serialize as ObjectFoundAction;
            // Null is replaced by an empty string before writing, so a null Target is read back as
            // "".
            writer.Write(_objectFoundAction.Target != null ? _objectFoundAction.Target : "");
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            // targetObj must be an ObjectFoundAction; otherwise the cast gives null and setting
            // Target throws.
            var _objectFoundAction = targetObj as ObjectFoundAction;
            _objectFoundAction.Target = reader.ReadString();
        }
    }
}
