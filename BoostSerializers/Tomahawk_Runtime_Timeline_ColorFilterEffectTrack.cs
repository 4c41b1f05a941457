/*
 * Writes a ColorFilterEffectTrack as twelve values and reads them back in the same order: seven
 * strings, two enums written as ints, and three singles. SerializeInner swaps null strings for "",
 * casts interpolation and filterType to int, and passes the three default values through.
 * DeserializeInner reads them with ReadString, ReadInt32 and ReadSingle and casts the two numbers
 * back to InterpolationMethod and FilterTypes. Serialize only forwards to SerializeInner.
 */
namespace BoostSerializers
{
    //Serializer for "Tomahawk.Runtime.Timeline.ColorFilterEffectTrack"
    public class Tomahawk_Runtime_Timeline_ColorFilterEffectTrack : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Constant full type name; ShortTypeName is the name without its namespace.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Timeline.ColorFilterEffectTrack"; } }
        public override string ShortTypeName { get { return "ColorFilterEffectTrack"; } }

        /// <summary>
        /// Empty target for DeserializeInner; members it skips keep their constructor values.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack();
        }

        //Serialize an object
        public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    SerializeInner(obj2Serialize, writer);	
        }
        
        //Inner Serializer
        public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // A null or wrongly typed obj2Serialize makes this first access throw
		    // NullReferenceException before any value is written.
		    var src_name = (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).name != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).name : "";
		    writer.Write(src_name);
		    var src_targetName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).targetName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).targetName : "";
		    writer.Write(src_targetName);
		    var src_propertyName = (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).propertyName != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).propertyName : "";
		    writer.Write(src_propertyName);
		    // interpolation and filterType are both written as plain ints, and DeserializeInner
		    // tells them apart only by position, fourth and eighth, casting each to its own enum.
		    var src_interpolation = (int)(obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).interpolation;
		    writer.Write(src_interpolation);
		    var src_channel = (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).channel != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).channel : "";
		    writer.Write(src_channel);
		    // brightnessLevel, contrastLevel and filterLevel are strings, while defaultBrightness,
		    // defaultContrast and defaultFilter later are numbers read with ReadSingle; the string
		    // and number of each pair are written in separate places, not side by side.
		    var src_brightnessLevel = (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).brightnessLevel != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).brightnessLevel : "";
		    writer.Write(src_brightnessLevel);
		    var src_contrastLevel = (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).contrastLevel != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).contrastLevel : "";
		    writer.Write(src_contrastLevel);
		    // A filterType whose numeric value is 3 is written as the int 3 and cast back from 3;
		    // a number with no named FilterTypes member still casts without error.
		    var src_filterType = (int)(obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).filterType;
		    writer.Write(src_filterType);
		    var src_filterLevel = (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).filterLevel != null ? (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).filterLevel : "";
		    writer.Write(src_filterLevel);
		    // The three defaults are written last and read last in the same order: brightness,
		    // contrast, filter. Swapping two of them on one side only would exchange, for example,
		    // the default brightness and contrast on reading.
		    var src_defaultBrightness = (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).defaultBrightness;
		    writer.Write(src_defaultBrightness);
		    var src_defaultContrast = (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).defaultContrast;
		    writer.Write(src_defaultContrast);
		    // defaultFilter is the twelfth and final value.
		    var src_defaultFilter = (obj2Serialize as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).defaultFilter;
		    writer.Write(src_defaultFilter);
        }

        //Deserialize an object
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).name = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).targetName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).propertyName = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).interpolation = (global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack.InterpolationMethod)reader.ReadInt32();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).channel = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).brightnessLevel = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).contrastLevel = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).filterType = (global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack.FilterTypes)reader.ReadInt32();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).filterLevel = reader.ReadString();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).defaultBrightness = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).defaultContrast = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Timeline.ColorFilterEffectTrack).defaultFilter = reader.ReadSingle();
        }
    }
}
