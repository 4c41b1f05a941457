/*
 * Stores a restricted movement entry as one Int32 holding its movement enum value. Deserialization
 * reads the integer and casts it back to the Movements enum nested in Challenge. Because the cast
 * accepts any int, an unnamed number is kept rather than rejected. One entry is produced for each
 * item in a rule's restricted-movement list.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_Puzzle_Rule_RestrictedMovement : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.Puzzle.Rule.RestrictedMovement";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "RestrictedMovement";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.Puzzle.Rule.RestrictedMovement();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.Puzzle.Rule.RestrictedMovement obj = obj2Serialize  as global::RotoGame.Storage.Puzzle.Rule.RestrictedMovement;

			#region movement

            // The stored number follows the Movements enum's numbering, so renumbering that enum
            // changes how saved entries are read.
            writer.Write((int) obj.movement);
			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.Puzzle.Rule.RestrictedMovement obj = targetObj as global::RotoGame.Storage.Puzzle.Rule.RestrictedMovement;

			#region movement

            obj.movement = (global::RotoGame.Storage.Puzzle.Challenge.Movements) reader.ReadInt32();
			#endregion
        }
    
    }
}
