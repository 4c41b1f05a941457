/*
 * Writes and reads a PlayChallengeAction as one string, its Target. Serialize adds no framing and
 * calls SerializeInner directly, and DeserializeInner fills the passed instance with the single
 * value read.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.MapGame.Actions;

namespace BoostSerializers {
    public class RotoGame_Logic_MapGame_Actions_PlayChallengeAction : BoostSerializer {
        public override string TypeName {
            get {
                return "RotoGame.Logic.MapGame.Actions.PlayChallengeAction";
            }
        }
        public override string ShortTypeName {
            get {
                return "PlayChallengeAction";
            }
        }
        public override object CreateInstance() {
            return new PlayChallengeAction();
        }
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            var _playChallengeAction = obj2Serialize as PlayChallengeAction;
            // Writing "" in place of null means Target can never come back null after a round
            // trip.
            writer.Write(_playChallengeAction.Target != null ? _playChallengeAction.Target : "");
        }
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            // A non-PlayChallengeAction argument makes this cast null, and the following
            // assignment then throws.
            var _playChallengeAction = targetObj as PlayChallengeAction;
            _playChallengeAction.Target = reader.ReadString();
        }
    }
}
