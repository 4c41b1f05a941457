/*
 * Writes and reads a puzzle result as five values in fixed order: an identifier string, the time
 * used, the movement count, a replay file string and an author string. Null strings are written as
 * empty strings, so they come back as empty rather than null after a round trip. The read side
 * must use the same order and widths as the write side, since nothing in the stream marks where
 * one field ends.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_PuzzleResult : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.PuzzleResult";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "PuzzleResult";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.PuzzleResult();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.PuzzleResult obj = obj2Serialize  as global::RotoGame.Storage.PuzzleResult;

			#region PuzzleId

            
			if (obj.PuzzleId != null) {
				writer.Write(obj.PuzzleId);
			}
			else {
				writer.Write("");
			}
			#endregion
			#region TimeUsed

            // Read back with ReadSingle, so this must stay a single-precision float in the stream.
            writer.Write(obj.TimeUsed);
			#endregion
			#region MovementsUsed

            // Read back with ReadInt32. Changing this field's width would shift every later field.
            writer.Write(obj.MovementsUsed);
			#endregion
			#region ReplayFile

            
			if (obj.ReplayFile != null) {
				writer.Write(obj.ReplayFile);
			}
			else {
				writer.Write("");
			}
			#endregion
			#region Author

            
			if (obj.Author != null) {
				writer.Write(obj.Author);
			}
			else {
				writer.Write("");
			}
			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.PuzzleResult obj = targetObj as global::RotoGame.Storage.PuzzleResult;

			#region PuzzleId

            obj.PuzzleId = reader.ReadString();
			#endregion
			#region TimeUsed

            obj.TimeUsed = reader.ReadSingle();
			#endregion
			#region MovementsUsed

            obj.MovementsUsed = reader.ReadInt32();
			#endregion
			#region ReplayFile

            obj.ReplayFile = reader.ReadString();
			#endregion
			#region Author

            obj.Author = reader.ReadString();
			#endregion
        }
    
    }
}
