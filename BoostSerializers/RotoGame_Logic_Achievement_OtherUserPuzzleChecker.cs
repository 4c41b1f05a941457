/*
 * Stores an OtherUserPuzzleChecker as a single 32-bit AchievementId. CreateInstance supplies the
 * empty object that DeserializeInner fills.
 */
using RotoGame.Logic.Achievement;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Achievement_OtherUserPuzzleChecker : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Achievement.OtherUserPuzzleChecker"; } }
		public override string ShortTypeName { get { return "OtherUserPuzzleChecker"; } }

		public override object CreateInstance()
		{
			return new OtherUserPuzzleChecker();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			OtherUserPuzzleChecker OtherUserPuzzleChecker = obj2Serialize as OtherUserPuzzleChecker;
			writer.Write(OtherUserPuzzleChecker.AchievementId);
		}
		
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			OtherUserPuzzleChecker OtherUserPuzzleChecker = targetObj as OtherUserPuzzleChecker;
			// Reads the one integer written above. Any field added to the write side must be read
			// here in the same position, or every later value in the stream is misaligned.
			OtherUserPuzzleChecker.AchievementId = reader.ReadInt32();
		}
	}
}
