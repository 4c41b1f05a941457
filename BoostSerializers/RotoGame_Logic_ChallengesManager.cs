/*
 * Stores a ChallengesManager as its BasePath string alone, and Serialize forwards to
 * SerializeInner.
 */
using RotoGame.Logic;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_ChallengesManager : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.ChallengesManager"; } }
		public override string ShortTypeName { get { return "ChallengesManager"; } }

		public override object CreateInstance()
		{
			return new ChallengesManager();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			ChallengesManager ChallengesManager = obj2Serialize as ChallengesManager;
			// A null BasePath is written as an empty string. On load, BasePath is therefore never
			// null, and an unset path reads back as "".
			writer.Write((ChallengesManager.BasePath != null) ? ChallengesManager.BasePath : "");
		}
		
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			ChallengesManager ChallengesManager = targetObj as ChallengesManager;
			ChallengesManager.BasePath = reader.ReadString();
		}
	}
}
