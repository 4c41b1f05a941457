/*
 * Saves the four focus-navigation neighbours of a placeable control, Left, Right, Up and Down, as
 * strings in that order, and reads them back in the same order.
 */
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_UI_XUIPlaceableControl_FocusReference : BoostSerializer
	{
		public override string TypeName => "Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference";
		public override string ShortTypeName => "FocusReference";

		public override object CreateInstance() => new XUIPlaceableControl.FocusReference();
		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer ) => SerializeInner( obj2Serialize, writer );

		public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
		{
			var obj = obj2Serialize as XUIPlaceableControl.FocusReference;
			// Each null neighbour is stored as an empty string, so a neighbour that was null reads
			// back as an empty string.
			writer.Write( obj.Left != null ? obj.Left : "" );
			writer.Write( obj.Right != null ? obj.Right : "" );
			writer.Write( obj.Up != null ? obj.Up : "" );
			writer.Write( obj.Down != null ? obj.Down : "" );
		}

		public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
		{
			var obj = targetObj as XUIPlaceableControl.FocusReference;
			obj.Left = reader.ReadString();
			obj.Right = reader.ReadString();
			obj.Up = reader.ReadString();
			obj.Down = reader.ReadString();
		}
    }
}
