/*
 * Converts a RevealPoIAction to and from a binary stream as its Target string followed by the
 * PlayRevealFx flag. DeserializeInner reads the two values in the same order, and Serialize only
 * calls SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_RevealPoIAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.RevealPoIAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "RevealPoIAction";
            }
        }
        public override object CreateInstance() {
            return new RevealPoIAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _revealPoIAction = obj2Serialize as RevealPoIAction;
            // A null Target is written as an empty string, so it deserializes as "".
            writer.Write(_revealPoIAction.Target != null ? _revealPoIAction.Target : "");
            writer.Write(_revealPoIAction.PlayRevealFx);
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            var _revealPoIAction = targetObj as RevealPoIAction;
            _revealPoIAction.Target = reader.ReadString();
            // The flag comes after the string; reading it first would misinterpret the string's
            // encoded bytes as the boolean.
            _revealPoIAction.PlayRevealFx = reader.ReadBoolean();
        }
    }
}
