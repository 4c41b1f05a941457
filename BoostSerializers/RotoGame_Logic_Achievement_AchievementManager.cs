/*
 * Converts an AchievementManager to and from the binary SerialBoost stream. The only data carried
 * is the AchievementCheckers list: a presence flag, then a 32-bit count, then each checker passed
 * to the base class's object-field helper, which handles that checker's own layout. Serialize adds
 * nothing of its own and forwards to SerializeInner.
 */
using RotoGame.Logic.Achievement;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Achievement_AchievementManager : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Achievement.AchievementManager"; } }
		public override string ShortTypeName { get { return "AchievementManager"; } }

		public override object CreateInstance()
		{
			return new AchievementManager();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			AchievementManager AchievementManager = obj2Serialize as AchievementManager;
			// True when the list exists, and the reader relies on this flag to tell null from
			// empty. A null list writes false and nothing more, while an empty list writes true
			// and then a count of 0.
			writer.Write(!(AchievementManager.AchievementCheckers == null));
			if (AchievementManager.AchievementCheckers != null)
			{
				writer.Write(AchievementManager.AchievementCheckers.Count);
				foreach (AchievementChecker AchievementCheckers in AchievementManager.AchievementCheckers)
				{
					base.SerializeObjectField(writer, AchievementCheckers);
				}
			}
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			AchievementManager AchievementManager = targetObj as AchievementManager;
			if (reader.ReadBoolean())
			{
				AchievementManager.AchievementCheckers = new SerializableList<AchievementChecker>();
				int AchievementCheckers = reader.ReadInt32();
				// Counts down from the stored count, so a count of 0 or less leaves an empty list
				// rather than null.
				while (AchievementCheckers > 0)
				{
					AchievementChecker value = base.DeserializeObjectField<AchievementChecker>(reader);
					AchievementManager.AchievementCheckers.Add(value);
					AchievementCheckers--;
				}
			}
			else
			{
				AchievementManager.AchievementCheckers = null;
			}
		}
	}
}
