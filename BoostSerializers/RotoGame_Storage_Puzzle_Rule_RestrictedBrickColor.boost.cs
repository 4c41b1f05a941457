/*
 * Stores a restricted brick color entry as one Int32 taken from its brickColor enum.
 * DeserializeInner reads that integer and casts it back to the BrickColors enum nested in
 * Challenge. Any int passes the cast, so the value from the stream is kept even when it names no
 * member. One entry is produced for each item the rule serializer counts in its restricted-color
 * list.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_Puzzle_Rule_RestrictedBrickColor : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "RestrictedBrickColor";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor obj = obj2Serialize  as global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor;

			#region brickColor

            // Renumbering BrickColors members changes how previously saved entries decode.
            writer.Write((int) obj.brickColor);
			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor obj = targetObj as global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor;

			#region brickColor

            obj.brickColor = (global::RotoGame.Storage.Puzzle.Challenge.BrickColors) reader.ReadInt32();
			#endregion
        }
    
    }
}
