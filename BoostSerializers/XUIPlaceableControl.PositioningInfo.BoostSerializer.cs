/*
 * Writes a control's positioning info and reads it back in the same order: top, left, width,
 * height, rotation, X and Y scale, X and Y origin, docking mode and depth. All values except
 * docking are read with ReadSingle, so the writer's values must be single-precision floats for the
 * layout to match.
 */
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_UI_XUIPlaceableControl_PositioningInfo : BoostSerializer
	{
		public override string TypeName => "Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo";
		public override string ShortTypeName => "PositioningInfo";

		public override object CreateInstance() => new XUIPlaceableControl.PositioningInfo();
		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer ) => SerializeInner( obj2Serialize, writer );

		public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
		{
			var obj = obj2Serialize as XUIPlaceableControl.PositioningInfo;
			writer.Write( obj.Top );
			writer.Write( obj.Left );
			writer.Write( obj.Width );
			writer.Write( obj.Height );
			writer.Write( obj.Rotation );
			writer.Write( obj.ScaleX );
			writer.Write( obj.ScaleY );
			writer.Write( obj.OriginX );
			writer.Write( obj.OriginY );
			// Docking is written as its Int32 value and cast back on read, and the cast accepts
			// any integer, including ones that no DockingModes member defines.
			writer.Write( (int) obj.Docking );
			// Depth comes after Docking, so the reader must take the Int32 before the last float.
			writer.Write( obj.Depth );
		}

		public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
		{
			var obj = targetObj as XUIPlaceableControl.PositioningInfo;
			obj.Top = reader.ReadSingle();
			obj.Left = reader.ReadSingle();
			obj.Width = reader.ReadSingle();
			obj.Height = reader.ReadSingle();
			obj.Rotation = reader.ReadSingle();
			obj.ScaleX = reader.ReadSingle();
			obj.ScaleY = reader.ReadSingle();
			obj.OriginX = reader.ReadSingle();
			obj.OriginY = reader.ReadSingle();
			obj.Docking = (XUIPlaceableControl.DockingModes) reader.ReadInt32();
			obj.Depth = reader.ReadSingle();
		}
    }
}
