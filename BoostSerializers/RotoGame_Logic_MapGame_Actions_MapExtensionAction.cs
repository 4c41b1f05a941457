/*
 * Converts a MapExtensionAction to and from a binary stream. SerializeInner writes its Target
 * string, the DoesZoomOut flag, three float values and two optional lists of MapObjectAction.
 * DeserializeInner reads them back in exactly the same order into an existing instance. Serialize
 * adds nothing of its own and just calls SerializeInner. Each list is preceded by a presence flag
 * and, when present, an element count. Each element is handed to SerializeObjectField or
 * DeserializeObjectField, so the element's own type decides how it is encoded.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using System;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_MapExtensionAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.MapExtensionAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "MapExtensionAction";
            }
        }
        public override object CreateInstance() {
            return new MapExtensionAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            // The argument must be a MapExtensionAction; otherwise the as-cast yields null and the
            // first member access throws.
            var _mapExtensionAction = obj2Serialize as MapExtensionAction;
            // A null Target is written as an empty string, so after a round trip it comes back as
            // "" rather than null.
            writer.Write(_mapExtensionAction.Target != null ? _mapExtensionAction.Target : "");
            writer.Write(_mapExtensionAction.DoesZoomOut);
            writer.Write(_mapExtensionAction.DistanceUp);
            writer.Write(_mapExtensionAction.TimeToReachDistance);
            writer.Write(_mapExtensionAction.TimeToWaitInExecuteActions);
            // The presence flag lets the reader tell a null list from an empty one; an empty list
            // writes true and then a count of 0.
            writer.Write(!(_mapExtensionAction.actions == null));
            if (!(_mapExtensionAction.actions == null)) {
                writer.Write(_mapExtensionAction.actions.Count);
                foreach(var _item in _mapExtensionAction.actions) {
                    SerializeObjectField<MapObjectAction>(writer, _item);
                }
            }
            writer.Write(!(_mapExtensionAction.endActions == null));
            if (!(_mapExtensionAction.endActions == null)) {
                writer.Write(_mapExtensionAction.endActions.Count);
                foreach(var _item in _mapExtensionAction.endActions) {
                    SerializeObjectField<MapObjectAction>(writer, _item);
                }
            }
        }
        /// <summary>
        /// Fields are read in the same order SerializeInner wrote them, so reordering either side
        /// shifts every later value.
        /// </summary>
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            var _mapExtensionAction = targetObj as MapExtensionAction;
            _mapExtensionAction.Target = reader.ReadString();
            _mapExtensionAction.DoesZoomOut = reader.ReadBoolean();
            _mapExtensionAction.DistanceUp = reader.ReadSingle();
            _mapExtensionAction.TimeToReachDistance = reader.ReadSingle();
            _mapExtensionAction.TimeToWaitInExecuteActions = reader.ReadSingle();
            if (reader.ReadBoolean()) {
                _mapExtensionAction.actions = new SerializableList<MapObjectAction>();
                var _actionsCount = reader.ReadInt32();
                // Example: a flag of true and a count of 2 reads two elements and appends them in
                // stored order; a count of 0 or below leaves an empty list.
                while(_actionsCount > 0) {
                    var _item = DeserializeObjectField<MapObjectAction>(reader);
                    _mapExtensionAction.actions.Add(_item);
                    _actionsCount--;
                }
            } else {
                _mapExtensionAction.actions = null;
            }
            if (reader.ReadBoolean()) {
                _mapExtensionAction.endActions = new SerializableList<MapObjectAction>();
                var _endActionsCount = reader.ReadInt32();
                while(_endActionsCount > 0) {
                    var _item = DeserializeObjectField<MapObjectAction>(reader);
                    _mapExtensionAction.endActions.Add(_item);
                    _endActionsCount--;
                }
            } else {
                _mapExtensionAction.endActions = null;
            }
        }
    }
}
