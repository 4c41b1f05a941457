/*
 * Stores a brick as four Int32 values: its color, type, surprise type and surprise color, each an
 * enum written as its int value. Reading casts the integers back to the enums nested in Challenge.
 * C# allows a cast from any int, so a stored number with no named member is taken as is rather
 * than rejected.
 */
using System;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_Puzzle_Brick : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.Puzzle.Brick";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "Brick";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.Puzzle.Brick();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.Puzzle.Brick obj = obj2Serialize  as global::RotoGame.Storage.Puzzle.Brick;

			#region Color

            // Writing the underlying integer ties saved data to the enum's numbering. Renumbering
            // BrickColors or BrickTypes members changes what stored bricks decode to.
            writer.Write((int) obj.Color);
			#endregion
			#region Type

            writer.Write((int) obj.Type);
			#endregion
			#region SurpriseType

            writer.Write((int) obj.SurpriseType);
			#endregion
			#region SurpriseColor

            writer.Write((int) obj.SurpriseColor);
			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.Puzzle.Brick obj = targetObj as global::RotoGame.Storage.Puzzle.Brick;

			#region Color

            // The read order matches the write order: color, type, surprise type, surprise color.
            // Swapping two reads would put colors into type fields.
            obj.Color = (global::RotoGame.Storage.Puzzle.Challenge.BrickColors) reader.ReadInt32();
			#endregion
			#region Type

            obj.Type = (global::RotoGame.Storage.Puzzle.Challenge.BrickTypes) reader.ReadInt32();
			#endregion
			#region SurpriseType

            obj.SurpriseType = (global::RotoGame.Storage.Puzzle.Challenge.BrickTypes) reader.ReadInt32();
			#endregion
			#region SurpriseColor

            obj.SurpriseColor = (global::RotoGame.Storage.Puzzle.Challenge.BrickColors) reader.ReadInt32();
			#endregion
        }
    
    }
}
