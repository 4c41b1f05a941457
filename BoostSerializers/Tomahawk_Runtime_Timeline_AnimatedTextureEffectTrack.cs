/*
 * Writes an AnimatedTextureEffectTrack as eight values (five strings, two integers and one single)
 * and reads them back in the same order. SerializeInner swaps null strings for empty ones, turns
 * the interpolation enum into an int, and passes spriteCount and defaultSpeed through unchanged.
 * DeserializeInner reads each value with the matching ReadString, ReadInt32 or ReadSingle call and
 * casts the interpolation number back to InterpolationMethod.
 */
namespace BoostSerializers
{
    //Serializer for "Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack"
    public class Tomahawk_Runtime_Timeline_AnimatedTextureEffectTrack : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Constant full type name; ShortTypeName is the same name without its namespace.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack"; } }
        public override string ShortTypeName { get { return "AnimatedTextureEffectTrack"; } }

        /// <summary>
        /// Supplies the empty object that DeserializeInner fills; members it does not read keep
        /// their constructor values.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack();
        }

        //Serialize an object
        public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    SerializeInner(obj2Serialize, writer);	
        }
        
        //Inner Serializer
        public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // A null string is replaced by "" before writing, so the writer never receives null
		    // and a missing name is stored as an empty string, not as null.
		    var src_name = (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).name != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).name : "";
		    writer.Write(src_name);
		    var src_targetName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).targetName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).targetName : "";
		    writer.Write(src_targetName);
		    var src_propertyName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).propertyName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).propertyName : "";
		    writer.Write(src_propertyName);
		    // The enum goes out as its int value: an interpolation whose numeric value is 2 is
		    // written as 2 and cast back from 2 on reading. Any number read back still casts
		    // without error, even one that matches no named InterpolationMethod member.
		    var src_interpolation = (int)(obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).interpolation;
		    writer.Write(src_interpolation);
		    var src_channel = (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).channel != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).channel : "";
		    writer.Write(src_channel);
		    // spriteCount needs no null check; DeserializeInner reads it with ReadInt32, so this
		    // write must stay in step with that call.
		    var src_spriteCount = (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).spriteCount;
		    writer.Write(src_spriteCount);
		    var src_speed = (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).speed != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).speed : "";
		    writer.Write(src_speed);
		    // defaultSpeed is the only value read with ReadSingle and comes last, matching
		    // DeserializeInner, which ends with it; speed, written just before, is a string.
		    var src_defaultSpeed = (obj2Serialize as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).defaultSpeed;
		    writer.Write(src_defaultSpeed);
        }

        //Deserialize an object
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
		    (targetObj as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).name = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).targetName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).propertyName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).interpolation = (global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack.InterpolationMethod)reader.ReadInt32();
		    (targetObj as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).channel = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).spriteCount = reader.ReadInt32();
		    (targetObj as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).speed = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.AnimatedTextureEffectTrack).defaultSpeed = reader.ReadSingle();
        }
    }
}
