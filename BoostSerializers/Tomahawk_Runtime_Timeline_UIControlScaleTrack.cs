/*
 * Stores a UIControlScaleTrack as the shared BaseTrack prefix (name, targetName, propertyName and
 * the interpolation method as an int), followed by the x and y strings. CreateInstance creates the
 * target that DeserializeInner then fills. Serialize adds nothing before calling SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers {
	public class Tomahawk_Runtime_Timeline_UIControlScaleTrack : BoostSerializer
	{
		public override string TypeName
		{
			get { return "Tomahawk.Runtime.Timeline.UIControlScaleTrack"; }
		}
		
		public override string ShortTypeName
		{
			get { return "UIControlScaleTrack"; }
		}
		
		public override object CreateInstance ()
		{
			return new Tomahawk.Runtime.Timeline.UIControlScaleTrack();
		}

		public override void Serialize (object obj2Serialize, EndianBinaryWriter writer)
		{
			 SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner (object obj2Serialize, EndianBinaryWriter writer)
		{
		    Tomahawk.Runtime.Timeline.UIControlScaleTrack obj = (obj2Serialize as Tomahawk.Runtime.Timeline.UIControlScaleTrack);
			// Each string field falls back to "" when it is null, because the writer is given a
			// value every time, so readers never get null back.
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).name != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).name : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName : "");
			// The interpolation value is written as a 32-bit int and restored by ReadInt32 plus a
			// cast, with no check that the number names a defined method.
			writer.Write((int)((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation);
			writer.Write(obj.x != null ? obj.x : "");
			writer.Write(obj.y != null ? obj.y : "");
		}
		
		public override void DeserializeInner (EndianBinaryReader reader, object targetObj)
		{
		    Tomahawk.Runtime.Timeline.UIControlScaleTrack obj = (targetObj as Tomahawk.Runtime.Timeline.UIControlScaleTrack);
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).name = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation = (Tomahawk.Runtime.Timeline.BaseTrack.InterpolationMethod)reader.ReadInt32();
			// The read order has to mirror SerializeInner exactly, because values are read by
			// position and carry no field tags.
			obj.x = reader.ReadString();
			obj.y = reader.ReadString();
		}
	}
}
