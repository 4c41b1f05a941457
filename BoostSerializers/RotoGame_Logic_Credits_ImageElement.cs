/*
 * Stores a credits ImageElement as its Value string alone. SerializeInner writes it, and
 * DeserializeInner reads it back into an object from CreateInstance.
 */
using RotoGame.Logic.Credits;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Credits_ImageElement : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Credits.ImageElement"; } }
		public override string ShortTypeName { get { return "ImageElement"; } }

		public override object CreateInstance()
		{
			return new ImageElement();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			ImageElement ImageElement = obj2Serialize as ImageElement;
			// A null Value is written as "", so null does not survive a round trip.
			writer.Write((ImageElement.Value != null) ? ImageElement.Value : "");
		}
		
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			ImageElement ImageElement = targetObj as ImageElement;
			ImageElement.Value = reader.ReadString();
		}
	}
}
