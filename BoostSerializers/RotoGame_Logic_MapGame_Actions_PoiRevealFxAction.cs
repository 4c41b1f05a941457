/*
 * Stores a PoiRevealFxAction as two strings, Target followed by FxName. DeserializeInner reads
 * them back in that order into a given instance, and Serialize does nothing beyond calling
 * SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_PoiRevealFxAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.PoiRevealFxAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "PoiRevealFxAction";
            }
        }
        public override object CreateInstance() {
            return new PoiRevealFxAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _poiRevealFxAction = obj2Serialize as PoiRevealFxAction;
            writer.Write(_poiRevealFxAction.Target != null ? _poiRevealFxAction.Target : "");
            // A null FxName is written as "", so it is read back as an empty string, not null.
            writer.Write(_poiRevealFxAction.FxName != null ? _poiRevealFxAction.FxName : "");
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            var _poiRevealFxAction = targetObj as PoiRevealFxAction;
            // Target must be read before FxName because both are plain strings, and nothing else
            // in the stream marks which is which.
            _poiRevealFxAction.Target = reader.ReadString();
            _poiRevealFxAction.FxName = reader.ReadString();
        }
    }
}
