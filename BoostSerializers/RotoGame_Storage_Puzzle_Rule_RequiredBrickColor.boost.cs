/*
 * Writes and reads a required brick color entry as a single Int32 holding its brickColor enum
 * value, so each entry in a rule's required-color list takes one integer in the stream. Reading
 * casts that integer back to the BrickColors enum nested in Challenge. The cast accepts any int,
 * so a stored value is kept even if it matches no named color.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_Puzzle_Rule_RequiredBrickColor : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.Puzzle.Rule.RequiredBrickColor";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "RequiredBrickColor";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.Puzzle.Rule.RequiredBrickColor();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.Puzzle.Rule.RequiredBrickColor obj = obj2Serialize  as global::RotoGame.Storage.Puzzle.Rule.RequiredBrickColor;

			#region brickColor

            // Uses the same layout as the restricted brick color entry; the stream itself does not
            // tell the two apart.
            writer.Write((int) obj.brickColor);
			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.Puzzle.Rule.RequiredBrickColor obj = targetObj as global::RotoGame.Storage.Puzzle.Rule.RequiredBrickColor;

			#region brickColor

            obj.brickColor = (global::RotoGame.Storage.Puzzle.Challenge.BrickColors) reader.ReadInt32();
			#endregion
        }
    
    }
}
