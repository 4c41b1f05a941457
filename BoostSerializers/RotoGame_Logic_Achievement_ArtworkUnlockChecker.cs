/*
 * Writes and reads an ArtworkUnlockChecker as two 32-bit integers, AchievementId followed by
 * ArtworkAmount. The stream has no field tags, so DeserializeInner must read in the order
 * SerializeInner writes. Swapping the two writes would silently swap the values on load.
 */
using RotoGame.Logic.Achievement;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Achievement_ArtworkUnlockChecker : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Achievement.ArtworkUnlockChecker"; } }
		public override string ShortTypeName { get { return "ArtworkUnlockChecker"; } }

		public override object CreateInstance()
		{
			return new ArtworkUnlockChecker();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			ArtworkUnlockChecker ArtworkUnlockChecker = obj2Serialize as ArtworkUnlockChecker;
			writer.Write(ArtworkUnlockChecker.AchievementId);
			writer.Write(ArtworkUnlockChecker.ArtworkAmount);
		}
		
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			// targetObj must already be an ArtworkUnlockChecker, such as one made by
			// CreateInstance. For any other type the as-cast yields null and the first assignment
			// throws.
			ArtworkUnlockChecker ArtworkUnlockChecker = targetObj as ArtworkUnlockChecker;
			ArtworkUnlockChecker.AchievementId = reader.ReadInt32();
			ArtworkUnlockChecker.ArtworkAmount = reader.ReadInt32();
		}
	}
}
