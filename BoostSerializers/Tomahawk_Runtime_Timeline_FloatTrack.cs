/*
 * Writes a FloatTrack as four strings and one int (name, targetName, propertyName, interpolation
 * as its number, then value), and DeserializeInner reads them back in that order.
 */
namespace BoostSerializers
{
    //Serializer for "Tomahawk.Runtime.Timeline.FloatTrack"
    public class Tomahawk_Runtime_Timeline_FloatTrack : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Constant full type name; ShortTypeName is the same name without its namespace.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Timeline.FloatTrack"; } }
        public override string ShortTypeName { get { return "FloatTrack"; } }

        /// <summary>
        /// Empty object for DeserializeInner to fill; unread members keep their constructor values.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::Tomahawk.Runtime.Timeline.FloatTrack();
        }

        //Serialize an object
        public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    SerializeInner(obj2Serialize, writer);	
        }
        
        //Inner Serializer
        public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // Null strings are written as "" here and in the later string writes; a null
		    // obj2Serialize, or one of another type, throws NullReferenceException at this access.
		    var src_name = (obj2Serialize as global::Tomahawk.Runtime.Timeline.FloatTrack).name != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.FloatTrack).name : "";
		    writer.Write(src_name);
		    var src_targetName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.FloatTrack).targetName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.FloatTrack).targetName : "";
		    writer.Write(src_targetName);
		    var src_propertyName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.FloatTrack).propertyName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.FloatTrack).propertyName : "";
		    writer.Write(src_propertyName);
		    // Written as an int and cast back after ReadInt32; for example, an interpolation with
		    // numeric value 1 goes out as 1 and is rebuilt from 1.
		    var src_interpolation = (int)(obj2Serialize as global::Tomahawk.Runtime.Timeline.FloatTrack).interpolation;
		    writer.Write(src_interpolation);
		    // value is a string, not a float: it is null-checked and read back with ReadString, so
		    // whatever text the field holds is what gets stored.
		    var src_value = (obj2Serialize as global::Tomahawk.Runtime.Timeline.FloatTrack).value != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.FloatTrack).value : "";
		    writer.Write(src_value);
        }

        //Deserialize an object
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
		    (targetObj as global::Tomahawk.Runtime.Timeline.FloatTrack).name = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.FloatTrack).targetName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.FloatTrack).propertyName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.FloatTrack).interpolation = (global::Tomahawk.Runtime.Timeline.FloatTrack.InterpolationMethod)reader.ReadInt32();
		    (targetObj as global::Tomahawk.Runtime.Timeline.FloatTrack).value = reader.ReadString();
        }
    }
}
