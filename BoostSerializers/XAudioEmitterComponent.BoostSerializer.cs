/*
 * Converts an XAudioEmitterComponent to and from a binary stream as three values in fixed order:
 * the audio bank name, the 3D flag and the resource pool name. CreateInstance supplies the empty
 * object that DeserializeInner fills, and Serialize writes exactly what SerializeInner writes.
 */
using Tomahawk.Runtime.Logic;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_XAudioEmitterComponent : BoostSerializer
	{
		public override string TypeName => "Tomahawk.Runtime.Logic.XAudioEmitterComponent";
		public override string ShortTypeName => "XAudioEmitterComponent";

		public override object CreateInstance() => new XAudioEmitterComponent();
		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer ) => SerializeInner( obj2Serialize, writer );

		public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
		{
			var obj = obj2Serialize as XAudioEmitterComponent;
			// Null strings are written as empty, so a null bank or pool reads back as an empty
			// string.
			writer.Write( obj.audioBank != null ? obj.audioBank : "" );
			writer.Write( obj.audio3D );
			writer.Write( obj.ResourcePool != null ? obj.ResourcePool : "" );
		}

		public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
		{
			var obj = targetObj as XAudioEmitterComponent;
			obj.audioBank = reader.ReadString();
			obj.audio3D = reader.ReadBoolean();
			obj.ResourcePool = reader.ReadString();
		}
    }
}
