/*
 * Writes a DesaturateEffectTrack as six values (five strings and the interpolation enum as an int)
 * and reads them back in the same order. SerializeInner writes name, targetName, propertyName,
 * interpolation, channel and saturation, turning null strings into "". DeserializeInner reads them
 * with ReadString and ReadInt32 and casts the number back to InterpolationMethod.
 */
namespace BoostSerializers
{
    //Serializer for "Tomahawk.Runtime.Timeline.DesaturateEffectTrack"
    public class Tomahawk_Runtime_Timeline_DesaturateEffectTrack : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Constant full type name; ShortTypeName is the same name without its namespace.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Timeline.DesaturateEffectTrack"; } }
        public override string ShortTypeName { get { return "DesaturateEffectTrack"; } }

        /// <summary>
        /// Target for DeserializeInner to fill; members it does not read keep their constructor
        /// values.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack();
        }

        //Serialize an object
        public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    SerializeInner(obj2Serialize, writer);	
        }
        
        //Inner Serializer
        public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // The as-cast returns null for a null or other-typed obj2Serialize, so this access
		    // throws NullReferenceException before anything is written.
		    var src_name = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).name != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).name : "";
		    writer.Write(src_name);
		    var src_targetName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).targetName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).targetName : "";
		    writer.Write(src_targetName);
		    var src_propertyName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).propertyName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).propertyName : "";
		    writer.Write(src_propertyName);
		    // Written as an int and cast back after ReadInt32; numbers with no named member still
		    // cast without error.
		    var src_interpolation = (int)(obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).interpolation;
		    writer.Write(src_interpolation);
		    // channel follows interpolation here as it does in the Blur, ColorFilter, Disappear
		    // and AnimatedTexture track serializers, so the first five values share one layout
		    // across them.
		    var src_channel = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).channel != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).channel : "";
		    writer.Write(src_channel);
		    // saturation is a string, not a number; a null saturation is stored as "" and becomes
		    // the sixth and last value.
		    var src_saturation = (obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).saturation != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).saturation : "";
		    writer.Write(src_saturation);
        }

        //Deserialize an object
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
		    (targetObj as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).name = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).targetName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).propertyName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).interpolation = (global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack.InterpolationMethod)reader.ReadInt32();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).channel = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.DesaturateEffectTrack).saturation = reader.ReadString();
        }
    }
}
