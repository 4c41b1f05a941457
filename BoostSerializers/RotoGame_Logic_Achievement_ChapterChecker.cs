/*
 * Stores a ChapterChecker as its AchievementId and its Chapter, both as 32-bit integers. The
 * static import brings in GameChapters, the type used for the cast on read.
 */
using RotoGame.Logic.Achievement;
using static RotoGame.Storage.SaveGame;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Achievement_ChapterChecker : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Achievement.ChapterChecker"; } }
		public override string ShortTypeName { get { return "ChapterChecker"; } }

		public override object CreateInstance()
		{
			return new ChapterChecker();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			ChapterChecker ChapterChecker = obj2Serialize as ChapterChecker;
			writer.Write(ChapterChecker.AchievementId);
			// The enum goes out as its underlying int value. Renumbering GameChapters members
			// therefore changes which member a saved number maps to on load.
			writer.Write((int)ChapterChecker.Chapter);
		}
		
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			ChapterChecker ChapterChecker = targetObj as ChapterChecker;
			ChapterChecker.AchievementId = reader.ReadInt32();
			// The cast does not check the number, so a value with no matching member is kept as
			// is.
			ChapterChecker.Chapter = (GameChapters)reader.ReadInt32();
		}
	}
}
