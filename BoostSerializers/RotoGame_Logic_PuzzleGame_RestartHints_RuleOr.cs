/*
 * Writes and reads a RuleOr restart hint. The layout matches RuleAnd's field for field: the
 * inherited forceGenerateBS flag, then a presence flag for Rules, its count, and each child hint.
 * Each child hint goes through SerializeObjectField on write and DeserializeObjectField on read.
 * Children are processed in list order, so the reader restores Rules with the same sequence.
 */
using System;
using System.Linq;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.PuzzleGame.RestartHints;

namespace BoostSerializers
{
    public class RotoGame_Logic_PuzzleGame_RestartHints_RuleOr : BoostSerializer
    {

        public override string TypeName
        {
            get { return "RotoGame.Logic.PuzzleGame.RestartHints.RuleOr"; }
        }

        public override string ShortTypeName
        {
            get { return "RuleOr"; }
        }

        public override object CreateInstance()
        {
            return new RotoGame.Logic.PuzzleGame.RestartHints.RuleOr();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
             SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            RotoGame.Logic.PuzzleGame.RestartHints.RuleOr obj = obj2Serialize as RotoGame.Logic.PuzzleGame.RestartHints.RuleOr;

            RuleOr m = obj as RuleOr;
            RotoGame.Logic.PuzzleGame.RestartHints.RestartHint r = m as RotoGame.Logic.PuzzleGame.RestartHints.RestartHint;

            writer.Write((bool)r.forceGenerateBS);
            // A null list writes only false. An empty list writes true and a count of 0, so the
            // reader can tell the two cases apart.
            writer.Write((bool)(m.Rules != null));
            if (m.Rules != null)
            {
                // The count is written ahead of the elements because the reader uses it as its
                // loop bound.
                writer.Write((int)m.Rules.Count);
                foreach (RotoGame.Logic.PuzzleGame.RestartHints.RestartHint tmp_reference in m.Rules)
                    SerializeObjectField<RotoGame.Logic.PuzzleGame.RestartHints.RestartHint>(writer, tmp_reference);
            }


    
                
        }
        
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            RotoGame.Logic.PuzzleGame.RestartHints.RuleOr obj = targetObj as RotoGame.Logic.PuzzleGame.RestartHints.RuleOr;

            RuleOr m = obj as RuleOr;
            RotoGame.Logic.PuzzleGame.RestartHints.RestartHint r = m as RotoGame.Logic.PuzzleGame.RestartHints.RestartHint;

            r.forceGenerateBS = (bool)reader.ReadBoolean();
            // A false presence flag restores Rules as null, not as an empty list.
            if ((bool)reader.ReadBoolean())
            {
                m.Rules = new SerializableList<RotoGame.Logic.PuzzleGame.RestartHints.RestartHint>();
                int numElements;
                numElements = (int)reader.ReadInt32();
                // The post-decrement test runs the body exactly numElements times. For example, a
                // count of 2 reads two hints, and a count of zero or less reads none.
                while (numElements-- > 0)
                {
                    RotoGame.Logic.PuzzleGame.RestartHints.RestartHint tmp_obj;
                    // Hints are appended in read order, matching their order in the written list.
                    tmp_obj = DeserializeObjectField<RotoGame.Logic.PuzzleGame.RestartHints.RestartHint>(reader);
                    m.Rules.Add(tmp_obj);
                }
            }
            else
                m.Rules = null;
        }
    }
}
