/*
 * Writes a BlurEffectTrack as eight values (seven strings and the interpolation enum as an int)
 * and reads them back in that order. SerializeInner writes name, targetName, propertyName,
 * interpolation, channel, blurScale, grayLevel and sepiaLevel, turning each null string into an
 * empty one. DeserializeInner reads the same sequence with ReadString and ReadInt32 and casts the
 * number back to InterpolationMethod. Serialize forwards to SerializeInner without adding
 * anything.
 */
namespace BoostSerializers
{
    //Serializer for "Tomahawk.Runtime.Timeline.BlurEffectTrack"
    public class Tomahawk_Runtime_Timeline_BlurEffectTrack : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Constant full type name; ShortTypeName drops the namespace.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Timeline.BlurEffectTrack"; } }
        public override string ShortTypeName { get { return "BlurEffectTrack"; } }

        /// <summary>
        /// Fresh target for DeserializeInner; members it does not assign keep their constructor
        /// values.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::Tomahawk.Runtime.Timeline.BlurEffectTrack();
        }

        //Serialize an object
        public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    SerializeInner(obj2Serialize, writer);	
        }
        
        //Inner Serializer
        public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // The as-cast is repeated for every field; a null or wrongly typed obj2Serialize
		    // throws NullReferenceException at this first access.
		    var src_name = (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).name != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).name : "";
		    writer.Write(src_name);
		    var src_targetName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).targetName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).targetName : "";
		    writer.Write(src_targetName);
		    var src_propertyName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).propertyName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).propertyName : "";
		    writer.Write(src_propertyName);
		    // interpolation is the only non-string member here and sits fourth. Moving it on one
		    // side only would make ReadInt32 consume data written as a string, so each write and
		    // its read must move together.
		    var src_interpolation = (int)(obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).interpolation;
		    writer.Write(src_interpolation);
		    var src_channel = (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).channel != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).channel : "";
		    writer.Write(src_channel);
		    // blurScale, grayLevel and sepiaLevel are stored as strings, not numbers, and each
		    // null becomes "", so a track with no blurScale is written the same as one whose
		    // blurScale is "".
		    var src_blurScale = (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).blurScale != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).blurScale : "";
		    writer.Write(src_blurScale);
		    var src_grayLevel = (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).grayLevel != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).grayLevel : "";
		    writer.Write(src_grayLevel);
		    // Eighth and last value; DeserializeInner also finishes with sepiaLevel.
		    var src_sepiaLevel = (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).sepiaLevel != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).sepiaLevel : "";
		    writer.Write(src_sepiaLevel);
        }

        //Deserialize an object
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
		    (targetObj as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).name = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).targetName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).propertyName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).interpolation = (global::Tomahawk.Runtime.Timeline.BlurEffectTrack.InterpolationMethod)reader.ReadInt32();
		    (targetObj as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).channel = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).blurScale = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).grayLevel = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.BlurEffectTrack).sepiaLevel = reader.ReadString();
        }
    }
}
