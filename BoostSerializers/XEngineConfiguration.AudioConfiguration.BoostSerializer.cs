/*
 * Serializes the audio section of the engine configuration as one string, the settings value, and
 * restores it onto an instance made by CreateInstance. The engine configuration serializer in this
 * document reads its _Audio field with
 * DeserializeObjectField<XEngineConfiguration.AudioConfiguration>.
 */
using Tomahawk.Runtime.Logic;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_XEngineConfiguration_AudioConfiguration : BoostSerializer
	{
		public override string TypeName => "Tomahawk.Runtime.Logic.XEngineConfiguration.AudioConfiguration";
		public override string ShortTypeName => "AudioConfiguration";

		public override object CreateInstance() => new XEngineConfiguration.AudioConfiguration();
		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer ) => SerializeInner( obj2Serialize, writer );

		public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
		{
			var obj = obj2Serialize as XEngineConfiguration.AudioConfiguration;
			// Null settings are written as an empty string and read back as empty.
			writer.Write( obj.settings != null ? obj.settings : "" );
		}

		public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
		{
			var obj = targetObj as XEngineConfiguration.AudioConfiguration;
			obj.settings = reader.ReadString();
		}
    }
}
