/*
 * Stores a credits CategoryElement as its Value string only, and on load fills a fresh instance
 * from CreateInstance with it.
 */
using RotoGame.Logic.Credits;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Credits_CategoryElement : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Credits.CategoryElement"; } }
		public override string ShortTypeName { get { return "CategoryElement"; } }

		public override object CreateInstance()
		{
			return new CategoryElement();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			CategoryElement CategoryElement = obj2Serialize as CategoryElement;
			// Null becomes an empty string before writing, so Value reads back as "" instead of
			// null.
			writer.Write((CategoryElement.Value != null) ? CategoryElement.Value : "");
		}
		
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			CategoryElement CategoryElement = targetObj as CategoryElement;
			CategoryElement.Value = reader.ReadString();
		}
	}
}
