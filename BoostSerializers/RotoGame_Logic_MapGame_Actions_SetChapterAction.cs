/*
 * Converts a SetChapterAction to and from a binary stream as its Target string followed by
 * GameChapter stored as a 32-bit integer. DeserializeInner reads both in that order into a given
 * instance, and Serialize only forwards to SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;
using static RotoGame.Storage.SaveGame;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_SetChapterAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.SetChapterAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "SetChapterAction";
            }
        }
        public override object CreateInstance() {
            return new SetChapterAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _setChapterAction = obj2Serialize as SetChapterAction;
            writer.Write(_setChapterAction.Target != null ? _setChapterAction.Target : "");
            // The enum is stored as its underlying int value, so changing GameChapters member
            // values alters how previously written data decodes.
            writer.Write((int)_setChapterAction.GameChapter);
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            var _setChapterAction = targetObj as SetChapterAction;
            _setChapterAction.Target = reader.ReadString();
            // Any int read here is cast without a range check, so an unnamed GameChapters value is
            // assigned as is.
            _setChapterAction.GameChapter = (GameChapters)reader.ReadInt32();
        }
    }
}
