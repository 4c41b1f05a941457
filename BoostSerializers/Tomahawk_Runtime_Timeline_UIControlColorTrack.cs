/*
 * Writes and reads a UIControlColorTrack as a flat binary record. The record holds the three
 * BaseTrack strings, then the interpolation method as a 32-bit integer, then the r, g, b and a
 * strings. Serialize only forwards to SerializeInner. DeserializeInner fills an object that
 * CreateInstance made, reading the fields in exactly the order they were written.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers {
	public class Tomahawk_Runtime_Timeline_UIControlColorTrack : BoostSerializer
	{
		public override string TypeName
		{
			get { return "Tomahawk.Runtime.Timeline.UIControlColorTrack"; }
		}
		
		public override string ShortTypeName
		{
			get { return "UIControlColorTrack"; }
		}
		
		public override object CreateInstance ()
		{
			return new Tomahawk.Runtime.Timeline.UIControlColorTrack();
		}

		public override void Serialize (object obj2Serialize, EndianBinaryWriter writer)
		{
			 SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner (object obj2Serialize, EndianBinaryWriter writer)
		{
		    Tomahawk.Runtime.Timeline.UIControlColorTrack obj = (obj2Serialize as Tomahawk.Runtime.Timeline.UIControlColorTrack);
			// Null strings are written as empty strings, so a track with a null name reads back
			// with name equal to "" rather than null.
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).name != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).name : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName : "");
			// The enum is stored as its int value, and DeserializeInner casts that int back with
			// no range check, so any stored number becomes an enum value.
			writer.Write((int)((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation);
			writer.Write(obj.r != null ? obj.r : "");
			writer.Write(obj.g != null ? obj.g : "");
			writer.Write(obj.b != null ? obj.b : "");
			writer.Write(obj.a != null ? obj.a : "");
		}
		
		public override void DeserializeInner (EndianBinaryReader reader, object targetObj)
		{
		    Tomahawk.Runtime.Timeline.UIControlColorTrack obj = (targetObj as Tomahawk.Runtime.Timeline.UIControlColorTrack);
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).name = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation = (Tomahawk.Runtime.Timeline.BaseTrack.InterpolationMethod)reader.ReadInt32();
			// These four reads must stay in the same order as the writes in SerializeInner,
			// because values are matched only by position; swapping two lines would put the g
			// string into r.
			obj.r = reader.ReadString();
			obj.g = reader.ReadString();
			obj.b = reader.ReadString();
			obj.a = reader.ReadString();
		}
	}
}
