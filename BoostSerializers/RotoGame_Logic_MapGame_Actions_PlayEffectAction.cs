/*
 * Reads and writes a PlayEffectAction: first its Target string, then an optional list of
 * MapObjectEffect. The list is written as a presence flag, an element count, and each element
 * through SerializeObjectField. DeserializeInner consumes the same sequence, rebuilding the list
 * in a new SerializableList, or setting it to null when the flag is false. Serialize simply calls
 * SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using System;
using RotoGame.Logic.MapGame.Actions;
using RotoGame.Logic.MapGame.Effects;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_PlayEffectAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.PlayEffectAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "PlayEffectAction";
            }
        }
        public override object CreateInstance() {
            return new PlayEffectAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _playEffectAction = obj2Serialize as PlayEffectAction;
            writer.Write(_playEffectAction.Target != null ? _playEffectAction.Target : "");
            // True marks a non-null list even when it has no elements, so null and empty survive a
            // round trip as distinct states.
            writer.Write(!(_playEffectAction.mapObjectEffects == null));
            if (!(_playEffectAction.mapObjectEffects == null)) {
                writer.Write(_playEffectAction.mapObjectEffects.Count);
                foreach(var _item in _playEffectAction.mapObjectEffects) {
                    SerializeObjectField<MapObjectEffect>(writer, _item);
                }
            }
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            var _playEffectAction = targetObj as PlayEffectAction;
            _playEffectAction.Target = reader.ReadString();
            if (reader.ReadBoolean()) {
                _playEffectAction.mapObjectEffects = new SerializableList<MapObjectEffect>();
                var _mapObjectEffectsCount = reader.ReadInt32();
                // Example: a flag of true and a count of 3 adds three effects in stored order; a
                // count of zero or less adds none and leaves an empty list.
                while(_mapObjectEffectsCount > 0) {
                    var _item = DeserializeObjectField<MapObjectEffect>(reader);
                    _playEffectAction.mapObjectEffects.Add(_item);
                    _mapObjectEffectsCount--;
                }
            } else {
                _playEffectAction.mapObjectEffects = null;
            }
        }
    }
}
