/*
 * Round-trips a ShowPoIAction through one string field, Target, which SerializeInner writes and
 * DeserializeInner reads back into an object from CreateInstance.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame;

namespace BoostSerializers
{
	public class RotoGame_Logic_MapGame_Actions_ShowPoIAction : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.MapGame.Actions.ShowPoIAction"; } }

		public override string ShortTypeName { get { return "ShowPoIAction"; } }

		public override object CreateInstance()
		{
			 return new global::RotoGame.Logic.MapGame.Actions.ShowPoIAction();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			var obj = obj2Serialize as global::RotoGame.Logic.MapGame.Actions.ShowPoIAction;
			// Writing "" in place of null keeps a string in the stream, so null and empty Targets
			// both read back as empty.
			writer.Write((obj.Target != null) ? obj.Target : "");
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			var obj = targetObj as global::RotoGame.Logic.MapGame.Actions.ShowPoIAction;
			obj.Target = reader.ReadString();
		}
	}
}
