/*
 * Writes and reads a ShowCreditsMapAction as a single string, its Target. CreateInstance supplies
 * the empty object that DeserializeInner then fills, and Serialize just forwards to
 * SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame;

namespace BoostSerializers
{
	public class RotoGame_Logic_MapGame_Actions_ShowCreditsMapAction : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.MapGame.Actions.ShowCreditsMapAction"; } }

		public override string ShortTypeName { get { return "ShowCreditsMapAction"; } }

		public override object CreateInstance()
		{
			 return new global::RotoGame.Logic.MapGame.Actions.ShowCreditsMapAction();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			var obj = obj2Serialize as global::RotoGame.Logic.MapGame.Actions.ShowCreditsMapAction;
			// A null Target is written as an empty string, so after a round trip it comes back as
			// "" rather than null.
			writer.Write((obj.Target != null) ? obj.Target : "");
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			var obj = targetObj as global::RotoGame.Logic.MapGame.Actions.ShowCreditsMapAction;
			obj.Target = reader.ReadString();
		}
	}
}
