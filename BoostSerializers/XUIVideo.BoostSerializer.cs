/*
 * Serializes a video UI control. It first writes the same fields as a placeable control in the
 * same order, then the video component's asset name, effect channel, resource pool, source
 * rectangle and alpha, and finally the autoplay, mute and loop flags. The video component is
 * flattened into plain values, and DeserializeInner rebuilds it as a new VideoComponent before
 * assigning it to Video. Reading follows the write order exactly.
 */
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Logic.UI.Components;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Microsoft.Xna.Framework;
namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_UI_XUIVideo : BoostSerializer
	{
		public override string TypeName => "Tomahawk.Runtime.Logic.UI.XUIVideo";
		public override string ShortTypeName => "XUIVideo";

		public override object CreateInstance() => new XUIVideo();
		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer ) => SerializeInner( obj2Serialize, writer );

		public override void SerializeInner( object obj2Serialize, EndianBinaryWriter writer )
		{
			var obj = obj2Serialize as XUIVideo;
			writer.Write( obj.UIName != null ? obj.UIName : "" );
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
			writer.Write( obj.Video.videoAsset != null ? obj.Video.videoAsset : "" );
			writer.Write( obj.Video.effectChannel != null ? obj.Video.effectChannel : "" );
			writer.Write( obj.Video.ResourcePool != null ? obj.Video.ResourcePool : "" );
			// The source rectangle is written as six integers: X, Y, Width, Height, then
			// Location's X and Y, which repeat the first two.
			writer.Write( obj.Video.SourceRectangle.X );
			writer.Write( obj.Video.SourceRectangle.Y );
			writer.Write( obj.Video.SourceRectangle.Width );
			writer.Write( obj.Video.SourceRectangle.Height );
			writer.Write( obj.Video.SourceRectangle.Location.X );
			writer.Write( obj.Video.SourceRectangle.Location.Y );
			// Alpha is read back with ReadByte, so the two sides agree only while Alpha is a byte.
			writer.Write( obj.Video.Alpha );
			writer.Write( obj.Autoplay );
			writer.Write( obj.Mute );
			writer.Write( obj.Loop );
		}

		public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
		{
			var obj = targetObj as XUIVideo;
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

			obj.Position = DeserializeObjectField<XUIPlaceableControl.PositioningInfo>( reader );
			obj.EffectChannel = reader.ReadString();
			obj.FocusReferences = DeserializeObjectField<XUIPlaceableControl.FocusReference>( reader );
			obj.CanHaveFocus = reader.ReadBoolean();
			var PlayVideoClip = new VideoComponent();
			PlayVideoClip.videoAsset = reader.ReadString();
			PlayVideoClip.effectChannel = reader.ReadString();
			PlayVideoClip.ResourcePool = reader.ReadString();
			// The rectangle is rebuilt field by field, and assigning Location afterwards sets X
			// and Y again from the second pair, which holds the same values the writer took from
			// the rectangle.
			var Rect = new Rectangle();
			Rect.X = reader.ReadInt32();
			Rect.Y = reader.ReadInt32();
			Rect.Width = reader.ReadInt32();
			Rect.Height = reader.ReadInt32();
			var point = new Point();
			point.X = reader.ReadInt32();
			point.Y = reader.ReadInt32();
			Rect.Location = point;
			PlayVideoClip.SourceRectangle = Rect;
			PlayVideoClip.Alpha = reader.ReadByte();
			// Video is assigned only after every component field is read, and the three flags
			// follow it in the stream.
			obj.Video = PlayVideoClip;
			obj.Autoplay = reader.ReadBoolean();
			obj.Mute = reader.ReadBoolean();
			obj.Loop = reader.ReadBoolean();
		}
    }
}
