/*
 * Serializes a Vector3Track as the BaseTrack strings name, targetName and propertyName, then the
 * interpolation method as an int, then the x, y and z strings, seven values in all.
 * DeserializeInner fills an object from CreateInstance by reading them back in the same order.
 * Serialize simply forwards to SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers {
	public class Tomahawk_Runtime_Timeline_Vector3Track : BoostSerializer
	{
		public override string TypeName
		{
			get { return "Tomahawk.Runtime.Timeline.Vector3Track"; }
		}
		
		public override string ShortTypeName
		{
			get { return "Vector3Track"; }
		}
		
		public override object CreateInstance ()
		{
			// Returns an empty track, on which DeserializeInner then overwrites all seven
			// serialized fields.
			return new Tomahawk.Runtime.Timeline.Vector3Track();
		}

		public override void Serialize (object obj2Serialize, EndianBinaryWriter writer)
		{
			 SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner (object obj2Serialize, EndianBinaryWriter writer)
		{
		    Tomahawk.Runtime.Timeline.Vector3Track obj = (obj2Serialize as Tomahawk.Runtime.Timeline.Vector3Track);
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).name != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).name : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName : "");
			writer.Write((int)((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation);
			// The three components are written as strings, and each one is replaced by "" when it
			// is null, so null components come back as empty strings.
			writer.Write(obj.x != null ? obj.x : "");
			writer.Write(obj.y != null ? obj.y : "");
			writer.Write(obj.z != null ? obj.z : "");
		}
		
		public override void DeserializeInner (EndianBinaryReader reader, object targetObj)
		{
		    Tomahawk.Runtime.Timeline.Vector3Track obj = (targetObj as Tomahawk.Runtime.Timeline.Vector3Track);
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).name = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation = (Tomahawk.Runtime.Timeline.BaseTrack.InterpolationMethod)reader.ReadInt32();
			// z follows y. Adding a component to the record would need a matching write in
			// SerializeInner at the same position.
			obj.x = reader.ReadString();
			obj.y = reader.ReadString();
			obj.z = reader.ReadString();
		}
	}
}
