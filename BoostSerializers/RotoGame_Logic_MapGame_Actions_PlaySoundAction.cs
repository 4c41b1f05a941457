/*
 * Converts a PlaySoundAction to and from a binary stream as two strings, Target then Sound,
 * followed by the bWaitToEnd flag. DeserializeInner reads them back in that same order, and
 * Serialize just forwards to SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_PlaySoundAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.PlaySoundAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "PlaySoundAction";
            }
        }
        public override object CreateInstance() {
            return new PlaySoundAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _playSoundAction = obj2Serialize as PlaySoundAction;
            writer.Write(_playSoundAction.Target != null ? _playSoundAction.Target : "");
            // As with Target, a null Sound is stored as an empty string and comes back as ""
            // rather than null.
            writer.Write(_playSoundAction.Sound != null ? _playSoundAction.Sound : "");
            writer.Write(_playSoundAction.bWaitToEnd);
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            var _playSoundAction = targetObj as PlaySoundAction;
            // Both strings are read in write order; swapping the two writes without also swapping
            // the two reads would put Sound into Target.
            _playSoundAction.Target = reader.ReadString();
            _playSoundAction.Sound = reader.ReadString();
            _playSoundAction.bWaitToEnd = reader.ReadBoolean();
        }
    }
}
