/*
 * Stores a UserPuzzleChecker as just its AchievementId, written and read as one 32-bit integer.
 * Serialize forwards to SerializeInner.
 */
using RotoGame.Logic.Achievement;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Achievement_UserPuzzleChecker : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Achievement.UserPuzzleChecker"; } }
		public override string ShortTypeName { get { return "UserPuzzleChecker"; } }

		public override object CreateInstance()
		{
			return new UserPuzzleChecker();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			UserPuzzleChecker UserPuzzleChecker = obj2Serialize as UserPuzzleChecker;
			writer.Write(UserPuzzleChecker.AchievementId);
		}
		
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			UserPuzzleChecker UserPuzzleChecker = targetObj as UserPuzzleChecker;
			// targetObj must be a UserPuzzleChecker. The as-cast gives null for any other type,
			// and this assignment then throws.
			UserPuzzleChecker.AchievementId = reader.ReadInt32();
		}
	}
}
