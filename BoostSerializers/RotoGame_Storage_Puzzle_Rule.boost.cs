/*
 * Serializes a rule as four optional lists (restricted brick types, restricted brick colors,
 * restricted movements and required brick colors), then a limit type enum and an Int32 limit. Each
 * list uses the same layout: a boolean presence flag and, if it is true, an Int32 count followed
 * by that many entries. Each entry is passed to the base class's object-field helper with its own
 * type. Deserialization replays the same sequence, so the four lists and two scalars must stay in
 * the same order in both methods, or every later value is read from the wrong bytes.
 */
using System;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_Puzzle_Rule : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.Puzzle.Rule";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "Rule";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.Puzzle.Rule();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.Puzzle.Rule obj = obj2Serialize  as global::RotoGame.Storage.Puzzle.Rule;

			#region RestrictedBrickTypes

			if (obj.RestrictedBrickTypes != null) {

				// Two restricted types give true, 2, entry, entry. A null list gives a single
				// false and no count.
				writer.Write(true);

                //Write the Count and Items
                writer.Write(obj.RestrictedBrickTypes.Count);

                foreach (global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickType currentItem in obj.RestrictedBrickTypes) {
                    base.SerializeObjectField<global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickType>(writer, currentItem);
                }

			} else {
				writer.Write(false);
			}

			#endregion
			#region RestrictedBrickColors

			// Starts right after the last restricted-type entry, so this flag's position in the
			// stream depends on how many entries were written above.
			if (obj.RestrictedBrickColors != null) {

				writer.Write(true);

                //Write the Count and Items
                writer.Write(obj.RestrictedBrickColors.Count);

                foreach (global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor currentItem in obj.RestrictedBrickColors) {
                    base.SerializeObjectField<global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor>(writer, currentItem);
                }

			} else {
				writer.Write(false);
			}

			#endregion
			#region RestrictedMovements

			// Same flag, count and entries layout, with each entry typed as RestrictedMovement.
			if (obj.RestrictedMovements != null) {

				writer.Write(true);

                //Write the Count and Items
                writer.Write(obj.RestrictedMovements.Count);

                foreach (global::RotoGame.Storage.Puzzle.Rule.RestrictedMovement currentItem in obj.RestrictedMovements) {
                    base.SerializeObjectField<global::RotoGame.Storage.Puzzle.Rule.RestrictedMovement>(writer, currentItem);
                }

			} else {
				writer.Write(false);
			}

			#endregion
			#region RequiredBrickColors

			// Required colors use the same layout as restricted colors; only the entry type
			// differs.
			if (obj.RequiredBrickColors != null) {

				writer.Write(true);

                //Write the Count and Items
                writer.Write(obj.RequiredBrickColors.Count);

                foreach (global::RotoGame.Storage.Puzzle.Rule.RequiredBrickColor currentItem in obj.RequiredBrickColors) {
                    base.SerializeObjectField<global::RotoGame.Storage.Puzzle.Rule.RequiredBrickColor>(writer, currentItem);
                }

			} else {
				writer.Write(false);
			}

			#endregion
			#region LimitType

            // LimitType is an enum nested in Challenge, written as its int value and read back by
            // casting ReadInt32.
            writer.Write((int) obj.LimitType);
			#endregion
			#region Limit

            // Limit is the final value of the record.
            writer.Write(obj.Limit);
			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.Puzzle.Rule obj = targetObj as global::RotoGame.Storage.Puzzle.Rule;

			#region RestrictedBrickTypes

			// Each section declares its own count inside its if block, so the four count variables
			// don't collide.
			if (reader.ReadBoolean()) {

				// A new list is built whenever the flag is true, replacing any list the target
				// held before.
				obj.RestrictedBrickTypes = new SerializableList<global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickType>();

                //Read Count Items
                int count = reader.ReadInt32();
                // A count of 2 reads two entries; a zero or negative count reads none and leaves
                // the new list empty.
                while (count > 0) {

                    global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickType newItem;
                    newItem = base.DeserializeObjectField<global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickType>(reader);
				
					obj.RestrictedBrickTypes.Add(newItem);
                    count--;
                }
			} else {
				// A false flag sets the field to null, so any list already on the target is
				// dropped.
				obj.RestrictedBrickTypes = null;
			}

			#endregion
			#region RestrictedBrickColors

			if (reader.ReadBoolean()) {

				obj.RestrictedBrickColors = new SerializableList<global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor>();

                //Read Count Items
                int count = reader.ReadInt32();
                while (count > 0) {

                    global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor newItem;
                    newItem = base.DeserializeObjectField<global::RotoGame.Storage.Puzzle.Rule.RestrictedBrickColor>(reader);
				
					obj.RestrictedBrickColors.Add(newItem);
                    count--;
                }
			} else {
				obj.RestrictedBrickColors = null;
			}

			#endregion
			#region RestrictedMovements

			if (reader.ReadBoolean()) {

				obj.RestrictedMovements = new SerializableList<global::RotoGame.Storage.Puzzle.Rule.RestrictedMovement>();

                //Read Count Items
                int count = reader.ReadInt32();
                while (count > 0) {

                    global::RotoGame.Storage.Puzzle.Rule.RestrictedMovement newItem;
                    newItem = base.DeserializeObjectField<global::RotoGame.Storage.Puzzle.Rule.RestrictedMovement>(reader);
				
					obj.RestrictedMovements.Add(newItem);
                    count--;
                }
			} else {
				obj.RestrictedMovements = null;
			}

			#endregion
			#region RequiredBrickColors

			if (reader.ReadBoolean()) {

				obj.RequiredBrickColors = new SerializableList<global::RotoGame.Storage.Puzzle.Rule.RequiredBrickColor>();

                //Read Count Items
                int count = reader.ReadInt32();
                while (count > 0) {

                    global::RotoGame.Storage.Puzzle.Rule.RequiredBrickColor newItem;
                    newItem = base.DeserializeObjectField<global::RotoGame.Storage.Puzzle.Rule.RequiredBrickColor>(reader);
				
					obj.RequiredBrickColors.Add(newItem);
                    count--;
                }
			} else {
				obj.RequiredBrickColors = null;
			}

			#endregion
			#region LimitType

            // The cast accepts any integer, including values that name no TurnsLimitType member.
            obj.LimitType = (global::RotoGame.Storage.Puzzle.Challenge.TurnsLimitType) reader.ReadInt32();
			#endregion
			#region Limit

            obj.Limit = reader.ReadInt32();
			#endregion
        }
    
    }
}
