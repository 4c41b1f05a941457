/*
 * Writes and reads an XCollisionComponent as a single string, its DescName, and CreateInstance
 * provides the blank object that DeserializeInner populates.
 */
using Tomahawk.Runtime.Logic;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_XCollisionComponent : BoostSerializer
	{
		public override string TypeName => "Tomahawk.Runtime.Logic.XCollisionComponent";
		public override string ShortTypeName => "XCollisionComponent";

		public override object CreateInstance() => new XCollisionComponent();
		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer ) => SerializeInner( obj2Serialize, writer );

		public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
		{
			var obj = obj2Serialize as XCollisionComponent;
			// A null DescName is stored as an empty string, so after a round trip the field is
			// empty rather than null.
			writer.Write( obj.DescName != null ? obj.DescName : "" );
		}

		public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
		{
			var obj = targetObj as XCollisionComponent;
			obj.DescName = reader.ReadString();
		}
    }
}
