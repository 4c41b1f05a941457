/*
 * Writes a JumpEvent as three values (time, label and target) and reads them back in the same
 * order; time and target are read with ReadSingle and label with ReadString.
 */
namespace BoostSerializers
{
    //Serializer for "Tomahawk.Runtime.Timeline.JumpEvent"
    public class Tomahawk_Runtime_Timeline_JumpEvent : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Constant full type name; ShortTypeName is its last segment.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Timeline.JumpEvent"; } }
        public override string ShortTypeName { get { return "JumpEvent"; } }

        /// <summary>
        /// Empty target for DeserializeInner to fill.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::Tomahawk.Runtime.Timeline.JumpEvent();
        }

        //Serialize an object
        public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    SerializeInner(obj2Serialize, writer);	
        }
        
        //Inner Serializer
        public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // time and target pass through without checks; only label needs the null test.
		    var src_time = (obj2Serialize as global::Tomahawk.Runtime.Timeline.JumpEvent).time;
		    writer.Write(src_time);
		    // A null label is written as "", so every call writes a number, a string and a number,
		    // in that order.
		    var src_label = (obj2Serialize as global::Tomahawk.Runtime.Timeline.JumpEvent).label != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.JumpEvent).label : "";
		    writer.Write(src_label);
		    // target comes last and is read with ReadSingle, the same call used for time.
		    var src_target = (obj2Serialize as global::Tomahawk.Runtime.Timeline.JumpEvent).target;
		    writer.Write(src_target);
        }

        //Deserialize an object
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
		    (targetObj as global::Tomahawk.Runtime.Timeline.JumpEvent).time = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Timeline.JumpEvent).label = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.JumpEvent).target = reader.ReadSingle();
        }
    }
}
