/*
 * Serializes a UI scene: its name, optional child controls, canvas layer, timeline and input
 * configuration. The child list uses a presence flag and count like the placeable control
 * serializer, and the timeline is a nested object. The input configuration is flattened into three
 * plain values rather than nested.
 */
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Canvas;
using Tomahawk.Runtime.Timeline;
namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_UI_XUIScene : BoostSerializer
	{
		public override string TypeName => "Tomahawk.Runtime.Logic.UI.XUIScene";
		public override string ShortTypeName => "XUIScene";

		public override object CreateInstance() => new XUIScene();
		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer ) => SerializeInner( obj2Serialize, writer );

		public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
		{
			var obj = obj2Serialize as XUIScene;
			writer.Write( obj.UIName != null ? obj.UIName : "" );
			writer.Write( obj.ChildControls != null );
			if( obj.ChildControls != null )
			{
				writer.Write( obj.ChildControls.Count );
				foreach( var val in obj.ChildControls )
					SerializeObjectField( writer, val );
			}

			// CanvasLayer is stored as its Int32 value and cast back to CanvasManager.CanvasLayers
			// on read.
			writer.Write( (int) obj.CanvasLayer );
			SerializeObjectField( writer, obj.Timeline );
			// InputConfig is written inline as Enabled, Keyboard and the Player filter's Int32
			// value, with no presence flag.
			writer.Write( obj.InputConfig.Enabled );
			writer.Write( obj.InputConfig.Keyboard );
			writer.Write( (int) obj.InputConfig.Player );
		}

		public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
		{
			var obj = targetObj as XUIScene;
			obj.UIName = reader.ReadString();
			if( reader.ReadBoolean() )
			{
				obj.ChildControls = new SerializableList<XUIControl>();
				int num = reader.ReadInt32();
				while( num > 0 )
				{
					var val = DeserializeObjectField<XUIControl>( reader );
					obj.ChildControls.Add( val );
					num--;
				}
			}
			else
				obj.ChildControls = null;

			obj.CanvasLayer = (CanvasManager.CanvasLayers) reader.ReadInt32();
			obj.Timeline = DeserializeObjectField<Timeline>( reader );
			// The three input values are set on a new HandleInputConfig, which is then assigned to
			// InputConfig as a whole, replacing any earlier value.
			var HandleInputConfig = new XUIScene.HandleInputConfig();
			HandleInputConfig.Enabled = reader.ReadBoolean();
			HandleInputConfig.Keyboard = reader.ReadBoolean();
			HandleInputConfig.Player = (XUIScene.PlayerInputFilter) reader.ReadInt32();
			obj.InputConfig = HandleInputConfig;
		}
    }
}
