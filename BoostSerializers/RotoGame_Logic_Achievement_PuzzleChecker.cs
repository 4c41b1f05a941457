/*
 * Stores a PuzzleChecker as its AchievementId followed by two string lists, Required then
 * Forbidden. Each list is a presence flag, a 32-bit count and the strings, and DeserializeInner
 * reads them back in the same order. A null list round-trips as null, but null strings inside a
 * list come back as empty strings.
 */
using RotoGame.Logic.Achievement;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Achievement_PuzzleChecker : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Achievement.PuzzleChecker"; } }
		public override string ShortTypeName { get { return "PuzzleChecker"; } }

		public override object CreateInstance()
		{
			return new PuzzleChecker();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			PuzzleChecker PuzzleChecker = obj2Serialize as PuzzleChecker;
			writer.Write(PuzzleChecker.AchievementId);
			writer.Write(!(PuzzleChecker.Required == null));
			if (PuzzleChecker.Required != null)
			{
				writer.Write(PuzzleChecker.Required.Count);
				foreach (string Requireds in PuzzleChecker.Required)
				{
					writer.Write((Requireds != null) ? Requireds : "");
				}
			}
			// Forbidden follows Required directly with no separator, so the reader must consume
			// exactly Required's count of strings first. For example, two Required strings and a
			// null Forbidden write true, 2, the two strings, then false.
			writer.Write(!(PuzzleChecker.Forbidden == null));
			if (PuzzleChecker.Forbidden != null)
			{
				writer.Write(PuzzleChecker.Forbidden.Count);
				foreach (string Forbiddens in PuzzleChecker.Forbidden)
				{
					writer.Write((Forbiddens != null) ? Forbiddens : "");
				}
			}
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			PuzzleChecker PuzzleChecker = targetObj as PuzzleChecker;
			PuzzleChecker.AchievementId = reader.ReadInt32();
			if (reader.ReadBoolean())
			{
				PuzzleChecker.Required = new SerializableList<string>();
				int Required = reader.ReadInt32();
				while (Required > 0)
				{
					string value = reader.ReadString();
					PuzzleChecker.Required.Add(value);
					Required--;
				}
			}
			else
			{
				PuzzleChecker.Required = null;
			}
			if (reader.ReadBoolean())
			{
				PuzzleChecker.Forbidden = new SerializableList<string>();
				// The local is named Required, but here it holds Forbidden's count.
				int Required = reader.ReadInt32();
				while (Required > 0)
				{
					string value = reader.ReadString();
					PuzzleChecker.Forbidden.Add(value);
					Required--;
				}
			}
			else
			{
				PuzzleChecker.Forbidden = null;
			}
		}
	}
}
