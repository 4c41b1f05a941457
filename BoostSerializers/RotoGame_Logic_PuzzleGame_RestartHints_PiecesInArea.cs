/*
 * Writes and reads a PiecesInArea restart hint. The order is: the inherited forceGenerateBS flag,
 * the four Area coordinates, then five criteria, Color, Type, LessThan, MoreThan and Exact. Each
 * criterion is written as its value followed by its matching Use flag. DeserializeInner reads the
 * same sequence back, so both methods must change together.
 */
using System;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame.Logic.PuzzleGame.RestartHints;
using static RotoGame.Storage.Puzzle.Challenge;
using Microsoft.Xna.Framework;


namespace BoostSerializers
{
    public class RotoGame_Logic_PuzzleGame_RestartHints_PiecesInArea : BoostSerializer
    {

        public override string TypeName
        {
            get { return "RotoGame.Logic.PuzzleGame.RestartHints.PiecesInArea"; }
        }

        public override string ShortTypeName
        {
            get { return "PiecesInArea"; }
        }

        public override object CreateInstance()
        {
            return new RotoGame.Logic.PuzzleGame.RestartHints.PiecesInArea();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
             SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            RotoGame.Logic.PuzzleGame.RestartHints.PiecesInArea obj = obj2Serialize as RotoGame.Logic.PuzzleGame.RestartHints.PiecesInArea;


            PiecesInArea b = obj as PiecesInArea;
            RotoGame.Logic.PuzzleGame.RestartHints.RestartHint r = b as RotoGame.Logic.PuzzleGame.RestartHints.RestartHint;

            writer.Write((bool)r.forceGenerateBS);
            // The coordinates go in the order X1, X2, Y1, Y2, not as two corner points. The reader
            // fills boardArea in the same order.
            writer.Write((int)b.BoardArea.X1);
            writer.Write((int)b.BoardArea.X2);
            writer.Write((int)b.BoardArea.Y1);
            writer.Write((int)b.BoardArea.Y2);



            // The enum is stored as its integer value. The reader casts that integer back to
            // BrickColors, so renumbering the enum members changes the meaning of data already
            // written.
            writer.Write((int)b.Color);
            writer.Write((bool)b.UseColor);

            writer.Write((int)b.Type);
            writer.Write((bool)b.UseType);
            // Each value is written even when its Use flag is false, keeping the layout fixed. For
            // example, Exact=0 with UseExact=false still takes its int and bool slots.
            writer.Write((int)b.LessThan);
            writer.Write((bool)b.UseLessThan);
            writer.Write((int)b.MoreThan);
            writer.Write((bool)b.UseMoreThan);
            writer.Write((int)b.Exact);
            writer.Write((bool)b.UseExact);
        }
        
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            RotoGame.Logic.PuzzleGame.RestartHints.PiecesInArea obj = targetObj as RotoGame.Logic.PuzzleGame.RestartHints.PiecesInArea;

            PiecesInArea b = obj as PiecesInArea;
            RotoGame.Logic.PuzzleGame.RestartHints.RestartHint r = b as RotoGame.Logic.PuzzleGame.RestartHints.RestartHint;

            r.forceGenerateBS = (bool)reader.ReadBoolean();

            // The Area struct is assembled in a local and assigned as a whole once all four
            // coordinates are set.
            PiecesInArea.Area boardArea;


            boardArea.X1 = reader.ReadInt32();
            boardArea.X2 = reader.ReadInt32();
            boardArea.Y1 = reader.ReadInt32();
            boardArea.Y2 = reader.ReadInt32();

            b.BoardArea = boardArea;

            // The integer is cast back to the enum without a range check, so a value with no
            // matching BrickColors member still becomes that enum value.
            b.Color = (BrickColors)reader.ReadInt32();
            b.UseColor = (bool)reader.ReadBoolean();

            b.Type = (BrickTypes)reader.ReadInt32();
            b.UseType = (bool)reader.ReadBoolean();

            // The threshold values are read back in the write order, LessThan, MoreThan, Exact,
            // each followed by its Use flag.
            b.LessThan = (int)reader.ReadInt32();
            b.UseLessThan = (bool)reader.ReadBoolean();
            b.MoreThan = (int)reader.ReadInt32();
            b.UseMoreThan = (bool)reader.ReadBoolean();
            b.Exact = (int)reader.ReadInt32();
            b.UseExact = (bool)reader.ReadBoolean();
        }
    }
}
