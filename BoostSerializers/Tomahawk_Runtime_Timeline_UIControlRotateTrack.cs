/*
 * Maps the stored type name UIControlRotateTrack onto UIControlRotationTrack objects. TypeName and
 * ShortTypeName report the Rotate name, while CreateInstance and both cast sites use the Rotation
 * class. Serialize forwards directly to SerializeInner. DeserializeInner reads back the same five
 * values in write order.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers {
	/// <summary>
	/// Serializer for UIControlRotateTrack, the older name of UIControlRotationTrack; the record is
	/// the four BaseTrack fields followed by a single angle expression.
	/// </summary>
	public class Tomahawk_Runtime_Timeline_UIControlRotateTrack : BoostSerializer
	{
		/// <summary>
		/// This string differs from the class that CreateInstance returns, so a record tagged with
		/// it is loaded into a UIControlRotationTrack.
		/// </summary>
		public override string TypeName
		{
			get { return "Tomahawk.Runtime.Timeline.UIControlRotateTrack"; }
		}
		
		public override string ShortTypeName
		{
			get { return "UIControlRotateTrack"; }
		}
		
		public override object CreateInstance ()
		{
			return new Tomahawk.Runtime.Timeline.UIControlRotationTrack();
		}

		public override void Serialize (object obj2Serialize, EndianBinaryWriter writer)
		{
			 SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner (object obj2Serialize, EndianBinaryWriter writer)
		{
		    // Passing an object that is not a UIControlRotationTrack makes obj null, and the next
		    // line then throws NullReferenceException.
		    Tomahawk.Runtime.Timeline.UIControlRotationTrack obj = (obj2Serialize as Tomahawk.Runtime.Timeline.UIControlRotationTrack);
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).name != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).name : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName : "");
			writer.Write((int)((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation);
			// A null rotation is stored as "", so it deserializes as an empty string.
			writer.Write(obj.rotation != null ? obj.rotation : "");
		}
		
		public override void DeserializeInner (EndianBinaryReader reader, object targetObj)
		{
		    Tomahawk.Runtime.Timeline.UIControlRotationTrack obj = (targetObj as Tomahawk.Runtime.Timeline.UIControlRotationTrack);
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).name = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation = (Tomahawk.Runtime.Timeline.BaseTrack.InterpolationMethod)reader.ReadInt32();
			// The angle is the fifth value in the record, after the four BaseTrack values, and
			// this read must stay last to match SerializeInner.
			obj.rotation = reader.ReadString();
		}
	}
}
