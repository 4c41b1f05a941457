/*
 * Converts a PlayDialogAction to and from a binary stream as its Target string followed by
 * MaxChapter stored as a 32-bit integer. DeserializeInner reads both back in that order, and
 * Serialize only forwards to SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;
using static RotoGame.Storage.SaveGame;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_PlayDialogAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.PlayDialogAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "PlayDialogAction";
            }
        }
        public override object CreateInstance() {
            return new PlayDialogAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _playDialogAction = obj2Serialize as PlayDialogAction;
            writer.Write(_playDialogAction.Target != null ? _playDialogAction.Target : "");
            // The GameChapters enum is written as its underlying int value, so renumbering enum
            // members changes what existing data decodes to.
            writer.Write((int)_playDialogAction.MaxChapter);
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            var _playDialogAction = targetObj as PlayDialogAction;
            _playDialogAction.Target = reader.ReadString();
            // The cast accepts any int, so a value with no named GameChapters member is kept as
            // is.
            _playDialogAction.MaxChapter = (GameChapters)reader.ReadInt32();
        }
    }
}
