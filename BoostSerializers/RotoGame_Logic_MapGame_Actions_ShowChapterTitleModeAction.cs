/*
 * Reads and writes a ShowChapterTitleModeAction as its Target, the fTimeToShowImage float, the two
 * strings ChapterTitle and ChapterIndex, and an optional list of MapObjectAction. The list is
 * encoded as a presence flag, a count, and each element passed to SerializeObjectField.
 * DeserializeInner reverses the same steps in the same order. Serialize only delegates to
 * SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using System;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_ShowChapterTitleModeAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.ShowChapterTitleModeAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "ShowChapterTitleModeAction";
            }
        }
        public override object CreateInstance() {
            return new ShowChapterTitleModeAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _showChapterTitleModeAction = obj2Serialize as ShowChapterTitleModeAction;
            writer.Write(_showChapterTitleModeAction.Target != null ? _showChapterTitleModeAction.Target : "");
            writer.Write(_showChapterTitleModeAction.fTimeToShowImage);
            // Like Target, the ChapterTitle and ChapterIndex strings are written as "" when null,
            // and are later read back as empty.
            writer.Write(_showChapterTitleModeAction.ChapterTitle != null ? _showChapterTitleModeAction.ChapterTitle : "");
            writer.Write(_showChapterTitleModeAction.ChapterIndex != null ? _showChapterTitleModeAction.ChapterIndex : "");
            // Writing false for a null list and true for an empty one keeps the two cases apart
            // when read back.
            writer.Write(!(_showChapterTitleModeAction.Actions == null));
            if (!(_showChapterTitleModeAction.Actions == null)) {
                writer.Write(_showChapterTitleModeAction.Actions.Count);
                foreach(var _item in _showChapterTitleModeAction.Actions) {
                    SerializeObjectField<MapObjectAction>(writer, _item);
                }
            }
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            var _showChapterTitleModeAction = targetObj as ShowChapterTitleModeAction;
            _showChapterTitleModeAction.Target = reader.ReadString();
            _showChapterTitleModeAction.fTimeToShowImage = reader.ReadSingle();
            _showChapterTitleModeAction.ChapterTitle = reader.ReadString();
            _showChapterTitleModeAction.ChapterIndex = reader.ReadString();
            // When the flag is false no count follows it, so the reader goes straight to assigning
            // null.
            if (reader.ReadBoolean()) {
                _showChapterTitleModeAction.Actions = new SerializableList<MapObjectAction>();
                var _ActionsCount = reader.ReadInt32();
                // Example: a count of 2 reads two actions as the counter drops to 1 and then 0; a
                // count of zero or below reads none and leaves an empty list.
                while(_ActionsCount > 0) {
                    var _item = DeserializeObjectField<MapObjectAction>(reader);
                    _showChapterTitleModeAction.Actions.Add(_item);
                    _ActionsCount--;
                }
            } else {
                _showChapterTitleModeAction.Actions = null;
            }
        }
    }
}
