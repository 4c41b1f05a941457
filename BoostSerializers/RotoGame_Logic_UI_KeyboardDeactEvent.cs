/*
 * Converts a KeyboardDeactEvent to and from a binary stream as one 32-bit integer that holds its
 * key. Serialize passes the work to SerializeInner, and DeserializeInner reads that single value
 * back into an instance made by CreateInstance.
 */
using Microsoft.Xna.Framework.Input;
using RotoGame.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;


namespace BoostSerializers
{
	public class RotoGame_Logic_UI_KeyboardDeactEvent : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.UI.KeyboardDeactEvent"; } }
		public override string ShortTypeName { get { return "KeyboardDeactEvent"; } }
		public override object CreateInstance()
		{
			return new KeyboardDeactEvent();
		}

		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
		{
			SerializeInner(obj2Serialize, writer );
		}
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			KeyboardDeactEvent kde = (obj2Serialize as KeyboardDeactEvent);
			// Stores the key as its underlying int, so a saved stream depends on the numeric
			// values of the Keys members.
			writer.Write((int)kde.Key);
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			KeyboardDeactEvent kde = (targetObj as KeyboardDeactEvent);
			// The cast accepts any int, including values that match no defined key.
			kde.Key = (Keys)reader.ReadInt32();
		}
	}
}
