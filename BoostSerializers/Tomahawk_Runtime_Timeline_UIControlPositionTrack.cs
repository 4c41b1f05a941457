/*
 * Gives UIControlPositionTrack a binary layout of name, targetName, propertyName and the
 * interpolation method as an int, followed by the x and y strings. CreateInstance supplies the
 * empty object that DeserializeInner fills. Serialize writes no header of its own and simply calls
 * SerializeInner.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers {
	public class Tomahawk_Runtime_Timeline_UIControlPositionTrack : BoostSerializer
	{
		public override string TypeName
		{
			get { return "Tomahawk.Runtime.Timeline.UIControlPositionTrack"; }
		}
		
		public override string ShortTypeName
		{
			get { return "UIControlPositionTrack"; }
		}
		
		public override object CreateInstance ()
		{
			return new Tomahawk.Runtime.Timeline.UIControlPositionTrack();
		}

		public override void Serialize (object obj2Serialize, EndianBinaryWriter writer)
		{
			 SerializeInner(obj2Serialize, writer);
		}
		
		public override void SerializeInner (object obj2Serialize, EndianBinaryWriter writer)
		{
		    // The as cast yields null for any other type, and the first member access then throws
		    // NullReferenceException.
		    Tomahawk.Runtime.Timeline.UIControlPositionTrack obj = (obj2Serialize as Tomahawk.Runtime.Timeline.UIControlPositionTrack);
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).name != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).name : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName : "");
			writer.Write(((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName != null ? ((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName : "");
			writer.Write((int)((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation);
			// x and y are written as empty strings when they are null, so a track saved with a
			// null y loads with y equal to "".
			writer.Write(obj.x != null ? obj.x : "");
			writer.Write(obj.y != null ? obj.y : "");
		}
		
		public override void DeserializeInner (EndianBinaryReader reader, object targetObj)
		{
		    Tomahawk.Runtime.Timeline.UIControlPositionTrack obj = (targetObj as Tomahawk.Runtime.Timeline.UIControlPositionTrack);
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).name = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).targetName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).propertyName = reader.ReadString();
			((Tomahawk.Runtime.Timeline.BaseTrack)obj).interpolation = (Tomahawk.Runtime.Timeline.BaseTrack.InterpolationMethod)reader.ReadInt32();
			// The BaseTrack fields above use up the first four values, so x and y are read fifth
			// and sixth, matching the write order.
			obj.x = reader.ReadString();
			obj.y = reader.ReadString();
		}
	}
}
