/*
 * Converts FBManager objects and their nested FBPuzzle entries to and from a binary stream for
 * SerialBoost. Each Serialize hands off to SerializeInner, and DeserializeInner fills an instance
 * that CreateInstance supplies, reading fields in exactly the order they were written. An
 * FBManager is written as its game code, a presence flag for the puzzle list, then a count and
 * each puzzle. Each puzzle goes through SerializeObjectField, and the FBPuzzle serializer below
 * writes its two strings.
 */
using System;
using RotoGame.Logic;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_FBManager : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.FBManager"; }
        }

        public override string ShortTypeName
        {
            get { return "FBManager"; }
        }

        public override object CreateInstance()
        {
            return new FBManager();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            // The argument must be an FBManager; any other type makes the as cast give null, and
            // the next line throws NullReferenceException.
            FBManager manager = obj2Serialize as FBManager;
            writer.Write(manager.FbGameCode);
            // The flag keeps a null list apart from an empty one: null writes only false, while an
            // empty list writes true and a count of 0.
            writer.Write(manager.PuzzleList != null);
            if (manager.PuzzleList != null)
            {
                writer.Write(manager.PuzzleList.Count);
                foreach (FBManager.FBPuzzle puzzle in manager.PuzzleList)
                {
                    SerializeObjectField<FBManager.FBPuzzle>(writer, puzzle);
                }
            }
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            FBManager manager = targetObj as FBManager;
            manager.FbGameCode = reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                manager.PuzzleList = new SerializableList<FBManager.FBPuzzle>();
                // The count is read once and counted down, so a stored count of 3 adds three
                // puzzles in stream order, and 0 leaves an empty but non-null list.
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    manager.PuzzleList.Add(DeserializeObjectField<FBManager.FBPuzzle>(reader));
                }
            }
            else
            {
                manager.PuzzleList = null;
            }
        }
    }

    public class RotoGame_Logic_FBManager_FBPuzzle : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.FBManager.FBPuzzle"; }
        }

        public override string ShortTypeName
        {
            get { return "FBPuzzle"; }
        }

        public override object CreateInstance()
        {
            return new FBManager.FBPuzzle();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            FBManager.FBPuzzle puzzle = obj2Serialize as FBManager.FBPuzzle;
            // Null strings are written as empty strings, so a puzzle with a null PuzzleId or
            // PuzzleFbCode comes back empty rather than null.
            writer.Write(puzzle.PuzzleId != null ? puzzle.PuzzleId : "");
            writer.Write(puzzle.PuzzleFbCode != null ? puzzle.PuzzleFbCode : "");
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            FBManager.FBPuzzle puzzle = targetObj as FBManager.FBPuzzle;
            puzzle.PuzzleId = reader.ReadString();
            puzzle.PuzzleFbCode = reader.ReadString();
        }
    }
}
