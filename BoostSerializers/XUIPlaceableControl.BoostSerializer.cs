/*
 * Serializes a placeable UI control: its name, an optional list of child controls, positioning
 * info, effect channel, focus neighbours and focusability flag. Nested objects go through
 * SerializeObjectField and DeserializeObjectField, while DeserializeInner reads fields in exactly
 * the order SerializeInner writes them.
 */
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_UI_XUIPlaceableControl : BoostSerializer
	{
		public override string TypeName => "Tomahawk.Runtime.Logic.UI.XUIPlaceableControl";
		public override string ShortTypeName => "XUIPlaceableControl";

		public override object CreateInstance() => new XUIPlaceableControl();
		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer ) => SerializeInner( obj2Serialize, writer );

		public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
		{
			var obj = obj2Serialize as XUIPlaceableControl;
			writer.Write( obj.UIName != null ? obj.UIName : "" );
			// A presence flag precedes the child list so that null and empty stay distinct: null
			// writes false alone, an empty list writes true then 0, and two children write true,
			// 2, then each child.
			writer.Write( obj.ChildControls != null );
			if( obj.ChildControls != null )
			{
				writer.Write( obj.ChildControls.Count );
				foreach( var val in obj.ChildControls )
					SerializeObjectField( writer, val );
			}

			SerializeObjectField( writer, obj.Position );
			writer.Write( obj.EffectChannel != null ? obj.EffectChannel : "" );
			SerializeObjectField( writer, obj.FocusReferences );
			writer.Write( obj.CanHaveFocus );
		}

		public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
		{
			var obj = targetObj as XUIPlaceableControl;
			obj.UIName = reader.ReadString();
			if( reader.ReadBoolean() )
			{
				obj.ChildControls = new SerializableList<XUIControl>();
				int num = reader.ReadInt32();
				// A count of zero or below leaves an empty list, and each pass reads one child and
				// decrements the count.
				while( num > 0 )
				{
					var val = DeserializeObjectField<XUIControl>( reader );
					obj.ChildControls.Add( val );
					num--;
				}
			}
			else
				obj.ChildControls = null;

			obj.Position = DeserializeObjectField<XUIPlaceableControl.PositioningInfo>( reader );
			obj.EffectChannel = reader.ReadString();
			obj.FocusReferences = DeserializeObjectField<XUIPlaceableControl.FocusReference>( reader );
			obj.CanHaveFocus = reader.ReadBoolean();
		}
    }
}
