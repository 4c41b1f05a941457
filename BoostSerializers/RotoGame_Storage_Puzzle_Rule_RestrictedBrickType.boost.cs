/*
 * Stores a restricted brick type entry as one Int32 holding its brickType enum value. On reading,
 * that integer is cast back to the BrickTypes enum nested in Challenge. C# accepts any int in such
 * a cast, so a number with no named member is kept unchanged. One entry is produced for each item
 * in a rule's restricted-type list.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_Puzzle_Rule_RestrictedBrickType : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.Puzzle.Rule.RestrictedBrickType";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "RestrictedBrickType";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickType();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickType obj = obj2Serialize  as global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickType;

			#region brickType

            // Renumbering BrickTypes members changes how previously saved entries are read back.
            writer.Write((int) obj.brickType);
			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickType obj = targetObj as global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickType;

			#region brickType

            obj.brickType = (global::RotoGame.Storage.Puzzle.Challenge.BrickTypes) reader.ReadInt32();
			#endregion
        }
    
    }
}
