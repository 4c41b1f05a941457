/*
 * Stores a NotUndoPuzzleChecker as its AchievementId followed by the Required string list. The
 * list is a presence flag, a 32-bit count, then the strings, and SerializeInner and
 * DeserializeInner keep exactly that order.
 */
using RotoGame.Logic.Achievement;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Achievement_NotUndoPuzzleChecker : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Achievement.NotUndoPuzzleChecker"; } }
		public override string ShortTypeName { get { return "NotUndoPuzzleChecker"; } }

		public override object CreateInstance()
		{
			return new NotUndoPuzzleChecker();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			NotUndoPuzzleChecker NotUndoPuzzleChecker = obj2Serialize as NotUndoPuzzleChecker;
			writer.Write(NotUndoPuzzleChecker.AchievementId);
			writer.Write(!(NotUndoPuzzleChecker.Required == null));
			if (NotUndoPuzzleChecker.Required != null)
			{
				writer.Write(NotUndoPuzzleChecker.Required.Count);
				foreach (string Requireds in NotUndoPuzzleChecker.Required)
				{
					// Null entries are written as empty strings, so the count still matches. After
					// a round trip, an entry that was null comes back as "".
					writer.Write((Requireds != null) ? Requireds : "");
				}
			}
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			NotUndoPuzzleChecker NotUndoPuzzleChecker = targetObj as NotUndoPuzzleChecker;
			NotUndoPuzzleChecker.AchievementId = reader.ReadInt32();
			if (reader.ReadBoolean())
			{
				NotUndoPuzzleChecker.Required = new SerializableList<string>();
				int Required = reader.ReadInt32();
				// Reads exactly the stored count of strings; a count of 2 reads two strings and
				// stops. A count of 0 or less gives an empty list.
				while (Required > 0)
				{
					string value = reader.ReadString();
					NotUndoPuzzleChecker.Required.Add(value);
					Required--;
				}
			}
			else
			{
				NotUndoPuzzleChecker.Required = null;
			}
		}
	}
}
