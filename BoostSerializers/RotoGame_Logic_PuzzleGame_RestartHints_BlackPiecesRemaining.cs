/*
 * Writes and reads a BlackPiecesRemaining restart hint, storing only the forceGenerateBS flag it
 * inherits from RestartHint as a single boolean. CreateInstance supplies the empty object that
 * DeserializeInner fills, and Serialize forwards straight to SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.PuzzleGame.RestartHints;

namespace BoostSerializers
{
    public class RotoGame_Logic_PuzzleGame_RestartHints_BlackPiecesRemaining : BoostSerializer
    {

        public override string TypeName
        {
            get { return "RotoGame.Logic.PuzzleGame.RestartHints.BlackPiecesRemaining"; }
        }

        public override string ShortTypeName
        {
            get { return "BlackPiecesRemaining"; }
        }

        public override object CreateInstance()
        {
            return new RotoGame.Logic.PuzzleGame.RestartHints.BlackPiecesRemaining();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
             SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            RotoGame.Logic.PuzzleGame.RestartHints.BlackPiecesRemaining obj = obj2Serialize as RotoGame.Logic.PuzzleGame.RestartHints.BlackPiecesRemaining;

            // The casts lead to r, the same object viewed as RestartHint, through which the
            // inherited forceGenerateBS field is reached. A non-matching argument makes every cast
            // null, and reading the flag then throws NullReferenceException.
            BlackPiecesRemaining b = obj as BlackPiecesRemaining;
            RotoGame.Logic.PuzzleGame.RestartHints.RestartHint r = b as RotoGame.Logic.PuzzleGame.RestartHints.RestartHint;

            // This is the only value written. DeserializeInner reads it back with ReadBoolean from
            // the same position.
            writer.Write((bool)r.forceGenerateBS);
        }
        
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            RotoGame.Logic.PuzzleGame.RestartHints.BlackPiecesRemaining obj = targetObj as RotoGame.Logic.PuzzleGame.RestartHints.BlackPiecesRemaining;



            BlackPiecesRemaining b = obj as BlackPiecesRemaining;
            RotoGame.Logic.PuzzleGame.RestartHints.RestartHint r = b as RotoGame.Logic.PuzzleGame.RestartHints.RestartHint;

            // Nothing follows the flag, so the reader ends right after this one boolean.
            r.forceGenerateBS = (bool)reader.ReadBoolean();
        }
    }
}
