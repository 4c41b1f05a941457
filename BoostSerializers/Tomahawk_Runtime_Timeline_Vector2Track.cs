/*
 * Writes and reads a Vector2Track with the same layout as the UI position and scale tracks: three
 * BaseTrack strings, the interpolation method as an int, then the x and y strings.
 * DeserializeInner fills an instance from CreateInstance by reading those six values in write
 * order. Serialize just calls SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers {
	public class Tomahawk_Runtime_Timeline_Vector2Track : BoostSerializer
	{
		public override string TypeName
		{
			get { return "Tomahawk.Runtime.Timeline.Vector2Track"; }
		}
		
		public override string ShortTypeName
		{
			get { return "Vector2Track"; }
		}
		
		public override object CreateInstance ()
		{
			return new Tomahawk.Runtime.Timeline.Vector2Track();
		}

		public override void Serialize (object obj2Serialize, EndianBinaryWriter writer)
		{
			 SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner (object obj2Serialize, EndianBinaryWriter writer)
		{
		    // If obj2Serialize is not a Vector2Track, the as cast gives null and the following
		    // member access throws.
		    Tomahawk.Runtime.Timeline.Vector2Track obj = (obj2Serialize as Tomahawk.Runtime.Timeline.Vector2Track);
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).name != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).name : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName : "");
			writer.Write((int)((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation);
			// For example, an x of "0.5" and a null y are written as "0.5" and "", and they load
			// back as "0.5" and "".
			writer.Write(obj.x != null ? obj.x : "");
			writer.Write(obj.y != null ? obj.y : "");
		}
		
		public override void DeserializeInner (EndianBinaryReader reader, object targetObj)
		{
		    Tomahawk.Runtime.Timeline.Vector2Track obj = (targetObj as Tomahawk.Runtime.Timeline.Vector2Track);
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).name = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation = (Tomahawk.Runtime.Timeline.BaseTrack.InterpolationMethod)reader.ReadInt32();
			// x and y are the fifth and sixth values; reading them before the BaseTrack fields
			// would shift every value into the wrong member.
			obj.x = reader.ReadString();
			obj.y = reader.ReadString();
		}
	}
}
