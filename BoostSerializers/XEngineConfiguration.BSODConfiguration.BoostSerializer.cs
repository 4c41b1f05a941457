/*
 * Stores the BSOD section of the engine configuration as a single boolean, Enabled, and restores
 * it on deserialization. One value is written and one is read, so any field added later must be
 * appended to both methods in the same position.
 */
using Tomahawk.Runtime.Logic;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_XEngineConfiguration_BSODConfiguration : BoostSerializer
	{
		public override string TypeName => "Tomahawk.Runtime.Logic.XEngineConfiguration.BSODConfiguration";
		public override string ShortTypeName => "BSODConfiguration";

		public override object CreateInstance() => new XEngineConfiguration.BSODConfiguration();
		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer ) => SerializeInner( obj2Serialize, writer );

		public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
		{
			var obj = obj2Serialize as XEngineConfiguration.BSODConfiguration;
			writer.Write( obj.Enabled );
		}

		public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
		{
			var obj = targetObj as XEngineConfiguration.BSODConfiguration;
			obj.Enabled = reader.ReadBoolean();
		}
    }
}
