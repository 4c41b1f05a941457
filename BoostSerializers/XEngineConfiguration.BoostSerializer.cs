/*
 * Serializes the top-level engine configuration as ten nested section objects in a fixed order,
 * followed by two flags and the archetype package folder string. Each section is written with
 * SerializeObjectField and read back with DeserializeObjectField, which names its concrete type at
 * read time. The read sequence in DeserializeInner mirrors the write sequence exactly, so swapping
 * or inserting a line on one side only shifts every later value and misreads the rest of the
 * stream.
 */
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Console;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_XEngineConfiguration : BoostSerializer
	{
		public override string TypeName => "Tomahawk.Runtime.Logic.XEngineConfiguration";
		public override string ShortTypeName => "XEngineConfiguration";

		public override object CreateInstance() => new XEngineConfiguration();
		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer ) => SerializeInner( obj2Serialize, writer );

		public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
		{
			var obj = obj2Serialize as XEngineConfiguration;
			SerializeObjectField( writer, obj._StyleManager );
			SerializeObjectField( writer, obj._Overlay );
			SerializeObjectField( writer, obj._Console );
			SerializeObjectField( writer, obj._Video );
			SerializeObjectField( writer, obj._Audio );
			SerializeObjectField( writer, obj._Physics );
			SerializeObjectField( writer, obj._DebugConsole );
			SerializeObjectField( writer, obj._BSOD );
			SerializeObjectField( writer, obj._GameLoop );
			SerializeObjectField( writer, obj._Fallback );
			writer.Write( obj.SimulateTrialMode );
			writer.Write( obj.SerialBoostEnabled );
			// A null folder path is written as an empty string and reads back empty.
			writer.Write( obj.ArchetypePackagesContentFolder != null ? obj.ArchetypePackagesContentFolder : "" );
		}

		public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
		{
			var obj = targetObj as XEngineConfiguration;
			// _StyleManager is read as a GameManagerReference, and _Console as ConsoleParameters,
			// which is the only section type not nested in XEngineConfiguration.
			obj._StyleManager = DeserializeObjectField<XEngineConfiguration.GameManagerReference>( reader );
			obj._Overlay = DeserializeObjectField<XEngineConfiguration.OverlayConfiguration>( reader );
			obj._Console = DeserializeObjectField<ConsoleParameters>( reader );
			obj._Video = DeserializeObjectField<XEngineConfiguration.VideoConfiguration>( reader );
			obj._Audio = DeserializeObjectField<XEngineConfiguration.AudioConfiguration>( reader );
			obj._Physics = DeserializeObjectField<XEngineConfiguration.PhysicsConfiguration>( reader );
			obj._DebugConsole = DeserializeObjectField<XEngineConfiguration.DebugConsoleConfiguration>( reader );
			obj._BSOD = DeserializeObjectField<XEngineConfiguration.BSODConfiguration>( reader );
			obj._GameLoop = DeserializeObjectField<XEngineConfiguration.GameLoopConfiguration>( reader );
			obj._Fallback = DeserializeObjectField<XEngineConfiguration.FallbackConfiguration>( reader );
			obj.SimulateTrialMode = reader.ReadBoolean();
			obj.SerialBoostEnabled = reader.ReadBoolean();
			obj.ArchetypePackagesContentFolder = reader.ReadString();
		}
    }
}
