/*
 * Encodes a ShowMapPieceAction as its Target string alone. CreateInstance builds the blank object
 * that DeserializeInner fills, and Serialize passes straight through to SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using RotoGame;

namespace BoostSerializers
{
	public class RotoGame_Logic_MapGame_Actions_ShowMapPieceAction : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.MapGame.Actions.ShowMapPieceAction"; } }

		public override string ShortTypeName { get { return "ShowMapPieceAction"; } }

		public override object CreateInstance()
		{
			 return new global::RotoGame.Logic.MapGame.Actions.ShowMapPieceAction();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			var obj = obj2Serialize as global::RotoGame.Logic.MapGame.Actions.ShowMapPieceAction;
			// Null is written as an empty string, so a null Target is read back as "" and the
			// stream always holds a string at this point.
			writer.Write((obj.Target != null) ? obj.Target : "");
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			var obj = targetObj as global::RotoGame.Logic.MapGame.Actions.ShowMapPieceAction;
			obj.Target = reader.ReadString();
		}
	}
}
