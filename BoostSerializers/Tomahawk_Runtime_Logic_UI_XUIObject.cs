/*
 * Writes and reads only the UIName of an XUIObject, a single string, with null written as empty so
 * it reads back as "". Serialize calls SerializeInner directly.
 */
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_UI_XUIObject : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Logic.UI.XUIObject";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "XUIObject";
			}
		}

		public override object CreateInstance()
		{
			return new XUIObject();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			XUIObject xuiobject = obj2Serialize as XUIObject;
			writer.Write((xuiobject.UIName != null) ? xuiobject.UIName : "");
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			XUIObject xuiobject = targetObj as XUIObject;
			// The whole record is this one string, so the reader consumes nothing else.
			xuiobject.UIName = reader.ReadString();
		}
	}
}
