/*
 * Serializes a challenge as a rotor flag, four strings, a version number, a nested puzzle and
 * rule, a hint string, a nested restart hint and a help scene string, in exactly that order.
 * Nested objects go through the base class's typed object-field helpers, and each is read back
 * with the same type argument it was written with. Null strings are replaced by empty strings, so
 * a missing title or hint comes back as empty. A new field needs its write and its read at the
 * same position in both methods.
 */
using System;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers {
    public class RotoGame_Storage_Puzzle_Challenge : BoostSerializer{
        public override string TypeName {
            get {
                return "RotoGame.Storage.Puzzle.Challenge";
            }
        }
    
        public override string ShortTypeName {
            get {
                return "Challenge";
            }
        }
    
        public override object CreateInstance() {
            return new global::RotoGame.Storage.Puzzle.Challenge();
        }
    
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
            SerializeInner(obj2Serialize, writer);
        }
    
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
            global::RotoGame.Storage.Puzzle.Challenge obj = obj2Serialize  as global::RotoGame.Storage.Puzzle.Challenge;

			#region UseOldRotor

            // The first value of the record; the read side takes it first with ReadBoolean.
            writer.Write(obj.UseOldRotor);
			#endregion
			#region ChallengeName

            
			if (obj.ChallengeName != null) {
				writer.Write(obj.ChallengeName);
			}
			else {
				writer.Write("");
			}
			#endregion
			#region Title

            
			if (obj.Title != null) {
				writer.Write(obj.Title);
			}
			else {
				writer.Write("");
			}
			#endregion
			#region Description

            
			if (obj.Description != null) {
				writer.Write(obj.Description);
			}
			else {
				writer.Write("");
			}
			#endregion
			#region Version

            // Read back with ReadInt32 between Description and Author.
            writer.Write(obj.Version);
			#endregion
			#region Author

            
			if (obj.Author != null) {
				writer.Write(obj.Author);
			}
			else {
				writer.Write("");
			}
			#endregion
			#region Puzzle

			// The type argument must match the one given to DeserializeObjectField for Puzzle
			// below, so both sides agree on how these bytes are interpreted.
			base.SerializeObjectField<global::RotoGame.Storage.Puzzle.Puzzle>(writer, obj.Puzzle);
			#endregion
			#region Rules

			// Rules is a single Rule object here, not a list, so it uses the object-field helper
			// directly rather than a flag and count.
			base.SerializeObjectField<global::RotoGame.Storage.Puzzle.Rule>(writer, obj.Rules);
			#endregion
			#region Hint

            
			if (obj.Hint != null) {
				writer.Write(obj.Hint);
			}
			else {
				writer.Write("");
			}
			#endregion
			#region RestartHint

			// RestartHint sits between Hint and HelpScene and uses RuleOr as its type on both
			// sides.
			base.SerializeObjectField<global::RotoGame.Logic.PuzzleGame.RestartHints.RuleOr>(writer, obj.RestartHint);
			#endregion
			#region HelpScene

            
			if (obj.HelpScene != null) {
				writer.Write(obj.HelpScene);
			}
			else {
				writer.Write("");
			}
			#endregion
        }
    
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
            global::RotoGame.Storage.Puzzle.Challenge obj = targetObj as global::RotoGame.Storage.Puzzle.Challenge;

			#region UseOldRotor

            obj.UseOldRotor = reader.ReadBoolean();
			#endregion
			#region ChallengeName

            obj.ChallengeName = reader.ReadString();
			#endregion
			#region Title

            obj.Title = reader.ReadString();
			#endregion
			#region Description

            obj.Description = reader.ReadString();
			#endregion
			#region Version

            obj.Version = reader.ReadInt32();
			#endregion
			#region Author

            obj.Author = reader.ReadString();
			#endregion
			#region Puzzle

			obj.Puzzle = base.DeserializeObjectField<global::RotoGame.Storage.Puzzle.Puzzle>(reader);
			#endregion
			#region Rules

			obj.Rules = base.DeserializeObjectField<global::RotoGame.Storage.Puzzle.Rule>(reader);
			#endregion
			#region Hint

            obj.Hint = reader.ReadString();
			#endregion
			#region RestartHint

			obj.RestartHint = base.DeserializeObjectField<global::RotoGame.Logic.PuzzleGame.RestartHints.RuleOr>(reader);
			#endregion
			#region HelpScene

            // HelpScene is the last value; anything written after it would belong to the next
            // record.
            obj.HelpScene = reader.ReadString();
			#endregion
        }
    
    }
}
