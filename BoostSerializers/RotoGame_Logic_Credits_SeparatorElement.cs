/*
 * Stores a credits SeparatorElement as its Value string only. DeserializeInner fills an object
 * made by CreateInstance.
 */
using RotoGame.Logic.Credits;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Credits_SeparatorElement : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Credits.SeparatorElement"; } }
		public override string ShortTypeName { get { return "SeparatorElement"; } }

		public override object CreateInstance()
		{
			return new SeparatorElement();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			SeparatorElement SeparatorElement = obj2Serialize as SeparatorElement;
			// A null Value goes out as "", so after loading, Value is never null even if it was
			// unset when saved.
			writer.Write((SeparatorElement.Value != null) ? SeparatorElement.Value : "");
		}
		
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			SeparatorElement SeparatorElement = targetObj as SeparatorElement;
			SeparatorElement.Value = reader.ReadString();
		}
	}
}
