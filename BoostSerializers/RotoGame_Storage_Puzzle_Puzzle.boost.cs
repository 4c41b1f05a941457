/*
 * Stores a puzzle as its Int32 size followed by an optional list of bricks, each brick written
 * through the base class's object-field helper. A leading boolean records whether the list
 * existed: false for null, or true followed by a count and that many bricks. On reading, a false
 * flag sets Bricks to null and a true flag builds a new list, so null and empty lists stay
 * distinct after a round trip.
 */
using System;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_Puzzle_Puzzle : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.Puzzle.Puzzle";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "Puzzle";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.Puzzle.Puzzle();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.Puzzle.Puzzle obj = obj2Serialize  as global::RotoGame.Storage.Puzzle.Puzzle;

			#region Size

            writer.Write(obj.Size);
			#endregion
			#region Bricks

			if (obj.Bricks != null) {

				// For three bricks the stream holds true, 3, then the three bricks in list order.
				writer.Write(true);

                //Write the Count and Items
                writer.Write(obj.Bricks.Count);

                foreach (global::RotoGame.Storage.Puzzle.Brick currentItem in obj.Bricks) {
                    base.SerializeObjectField<global::RotoGame.Storage.Puzzle.Brick>(writer, currentItem);
                }

			} else {
				writer.Write(false);
			}

			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.Puzzle.Puzzle obj = targetObj as global::RotoGame.Storage.Puzzle.Puzzle;

			#region Size

            obj.Size = reader.ReadInt32();
			#endregion
			#region Bricks

			if (reader.ReadBoolean()) {

				// A fresh list is created whenever the flag is true, replacing any list the target
				// already held.
				obj.Bricks = new SerializableList<global::RotoGame.Storage.Puzzle.Brick>();

                //Read Count Items
                int count = reader.ReadInt32();
                // Decrements to zero, so a count of 3 reads three bricks and a zero or negative
                // count leaves an empty list.
                while (count > 0) {

                    global::RotoGame.Storage.Puzzle.Brick newItem;
                    newItem = base.DeserializeObjectField<global::RotoGame.Storage.Puzzle.Brick>(reader);
				
					obj.Bricks.Add(newItem);
                    count--;
                }
			} else {
				obj.Bricks = null;
			}

			#endregion
        }
    
    }
}
