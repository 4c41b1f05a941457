/*
 * Writes and reads a RuleAnd restart hint. It first stores the inherited forceGenerateBS flag,
 * then the Rules list as a presence flag, an element count, and each child hint. Each child hint
 * is passed to the base class's SerializeObjectField and read back with DeserializeObjectField.
 * Children are handled one after another in list order, so the reader rebuilds Rules with the same
 * sequence of hints.
 */
using System;
using System.Linq;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.PuzzleGame.RestartHints;

namespace BoostSerializers
{
    public class RotoGame_Logic_PuzzleGame_RestartHints_RuleAnd : BoostSerializer
    {

        public override string TypeName
        {
            get { return "RotoGame.Logic.PuzzleGame.RestartHints.RuleAnd"; }
        }

        public override string ShortTypeName
        {
            get { return "RuleAnd"; }
        }

        public override object CreateInstance()
        {
            return new RotoGame.Logic.PuzzleGame.RestartHints.RuleAnd();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
             SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            RotoGame.Logic.PuzzleGame.RestartHints.RuleAnd obj = obj2Serialize as RotoGame.Logic.PuzzleGame.RestartHints.RuleAnd;

            RuleAnd m = obj as RuleAnd;
            RotoGame.Logic.PuzzleGame.RestartHints.RestartHint r = m as RotoGame.Logic.PuzzleGame.RestartHints.RestartHint;

            writer.Write((bool)r.forceGenerateBS);
            // The presence flag separates a null list from an empty one. Null writes only false,
            // while an empty list writes true followed by a count of 0.
            writer.Write((bool)(m.Rules != null));
            if (m.Rules != null)
            {
                // The count comes before the elements so the reader knows how many child hints to
                // pull before the stream ends for this object.
                writer.Write((int)m.Rules.Count);
                foreach (RotoGame.Logic.PuzzleGame.RestartHints.RestartHint tmp_reference in m.Rules)
                    SerializeObjectField<RotoGame.Logic.PuzzleGame.RestartHints.RestartHint>(writer, tmp_reference);
            }


        }
        
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            RotoGame.Logic.PuzzleGame.RestartHints.RuleAnd obj = targetObj as RotoGame.Logic.PuzzleGame.RestartHints.RuleAnd;

            RuleAnd m = obj as RuleAnd;
            RotoGame.Logic.PuzzleGame.RestartHints.RestartHint r = m as RotoGame.Logic.PuzzleGame.RestartHints.RestartHint;

            r.forceGenerateBS = (bool)reader.ReadBoolean();
            // A false flag sets Rules to null rather than an empty list, so a null list survives a
            // write/read round trip as null.
            if ((bool)reader.ReadBoolean())
            {
                // A new list replaces whatever Rules the constructor may have set, so the result
                // holds only elements read from the stream.
                m.Rules = new SerializableList<RotoGame.Logic.PuzzleGame.RestartHints.RestartHint>();
                int numElements;
                numElements = (int)reader.ReadInt32();

                // The loop runs numElements times. For example, a count of 3 passes the test at 3,
                // 2 and 1 and stops at 0, while a count of 0 or a negative count adds nothing.
                while (numElements-- > 0)
                {
                    RotoGame.Logic.PuzzleGame.RestartHints.RestartHint tmp_obj;
                    // Each child is read in turn and appended, so its position in Rules matches
                    // its position at write time.
                    tmp_obj = DeserializeObjectField<RotoGame.Logic.PuzzleGame.RestartHints.RestartHint>(reader);
                    m.Rules.Add(tmp_obj);
                }
            }
            else
                m.Rules = null;
        }
    }
}
