/*
 * Writes an IntTrack as four strings and one int (name, targetName, propertyName, interpolation as
 * its number, then value), and DeserializeInner reads them back in that order.
 */
namespace BoostSerializers
{
    //Serializer for "Tomahawk.Runtime.Timeline.IntTrack"
    public class Tomahawk_Runtime_Timeline_IntTrack : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Constant full type name; ShortTypeName is its final segment.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Timeline.IntTrack"; } }
        public override string ShortTypeName { get { return "IntTrack"; } }

        /// <summary>
        /// Empty target for DeserializeInner; members it does not set keep their constructor
        /// values.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::Tomahawk.Runtime.Timeline.IntTrack();
        }

        //Serialize an object
        public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    SerializeInner(obj2Serialize, writer);	
        }
        
        //Inner Serializer
        public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // Each null string is replaced by "" before writing; an obj2Serialize that is null or
		    // not an IntTrack makes this access throw NullReferenceException.
		    var src_name = (obj2Serialize as global::Tomahawk.Runtime.Timeline.IntTrack).name != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.IntTrack).name : "";
		    writer.Write(src_name);
		    var src_targetName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.IntTrack).targetName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.IntTrack).targetName : "";
		    writer.Write(src_targetName);
		    var src_propertyName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.IntTrack).propertyName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.IntTrack).propertyName : "";
		    writer.Write(src_propertyName);
		    // The enum travels as an int and is cast back after ReadInt32; an int with no named
		    // InterpolationMethod member still casts without error.
		    var src_interpolation = (int)(obj2Serialize as global::Tomahawk.Runtime.Timeline.IntTrack).interpolation;
		    writer.Write(src_interpolation);
		    // value is a string here, not an int: it gets the same null check as name and is read
		    // back with ReadString as the fifth and last value.
		    var src_value = (obj2Serialize as global::Tomahawk.Runtime.Timeline.IntTrack).value != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.IntTrack).value : "";
		    writer.Write(src_value);
        }

        //Deserialize an object
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
		    (targetObj as global::Tomahawk.Runtime.Timeline.IntTrack).name = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.IntTrack).targetName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.IntTrack).propertyName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.IntTrack).interpolation = (global::Tomahawk.Runtime.Timeline.IntTrack.InterpolationMethod)reader.ReadInt32();
		    (targetObj as global::Tomahawk.Runtime.Timeline.IntTrack).value = reader.ReadString();
        }
    }
}
