/*
 * Stores a credits LineElement as its Value string alone, with Serialize forwarding to
 * SerializeInner.
 */
using RotoGame.Logic.Credits;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Credits_LineElement : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Credits.LineElement"; } }
		public override string ShortTypeName { get { return "LineElement"; } }

		public override object CreateInstance()
		{
			return new LineElement();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			LineElement LineElement = obj2Serialize as LineElement;
			// Null is replaced by an empty string before writing, so a loaded Value is "" rather
			// than null.
			writer.Write((LineElement.Value != null) ? LineElement.Value : "");
		}
		
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			LineElement LineElement = targetObj as LineElement;
			LineElement.Value = reader.ReadString();
		}
	}
}
