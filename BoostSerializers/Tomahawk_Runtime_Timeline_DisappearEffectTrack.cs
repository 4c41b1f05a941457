/*
 * Writes a DisappearEffectTrack as eight values (seven strings and the interpolation enum as an
 * int) and reads them back in that order. SerializeInner writes name, targetName, propertyName,
 * interpolation, channel, overlayAlpha, overlayX and overlayY, replacing null strings with "".
 * DeserializeInner reads them with ReadString and ReadInt32 and casts the number back to
 * InterpolationMethod. Serialize forwards to SerializeInner.
 */
namespace BoostSerializers
{
    //Serializer for "Tomahawk.Runtime.Timeline.DisappearEffectTrack"
    public class Tomahawk_Runtime_Timeline_DisappearEffectTrack : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Constant full type name; ShortTypeName is its last segment.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Timeline.DisappearEffectTrack"; } }
        public override string ShortTypeName { get { return "DisappearEffectTrack"; } }

        /// <summary>
        /// Empty target for DeserializeInner; unread members keep their constructor values.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::Tomahawk.Runtime.Timeline.DisappearEffectTrack();
        }

        //Serialize an object
        public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    SerializeInner(obj2Serialize, writer);	
        }
        
        //Inner Serializer
        public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // A null or differently typed obj2Serialize makes this first access throw
		    // NullReferenceException before anything is written.
		    var src_name = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).name != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).name : "";
		    writer.Write(src_name);
		    var src_targetName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).targetName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).targetName : "";
		    writer.Write(src_targetName);
		    var src_propertyName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).propertyName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).propertyName : "";
		    writer.Write(src_propertyName);
		    // The enum goes out as its number; on reading, any int casts back to
		    // InterpolationMethod, whether or not it matches a named member.
		    var src_interpolation = (int)(obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).interpolation;
		    writer.Write(src_interpolation);
		    var src_channel = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).channel != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).channel : "";
		    writer.Write(src_channel);
		    // overlayAlpha, overlayX and overlayY are strings; a null one is written as "", so
		    // null and empty values are stored alike.
		    var src_overlayAlpha = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).overlayAlpha != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).overlayAlpha : "";
		    writer.Write(src_overlayAlpha);
		    // overlayX must come before overlayY, because DeserializeInner assigns the seventh
		    // string read to overlayX and the eighth to overlayY; swapping only the writes would
		    // exchange the two coordinates on reading.
		    var src_overlayX = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).overlayX != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).overlayX : "";
		    writer.Write(src_overlayX);
		    // Eighth and last value; nothing more is written for this object.
		    var src_overlayY = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).overlayY != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).overlayY : "";
		    writer.Write(src_overlayY);
        }

        //Deserialize an object
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
		    (targetObj as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).name = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).targetName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).propertyName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).interpolation = (global::Tomahawk.Runtime.Timeline.DisappearEffectTrack.InterpolationMethod)reader.ReadInt32();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).channel = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).overlayAlpha = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).overlayX = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DisappearEffectTrack).overlayY = reader.ReadString();
        }
    }
}
