/*
 * Writes a ParticleSourceSegment as eight numeric values and reads them back in the same order.
 * SerializeInner takes X and Y of HorizontalVelocityNoise and VerticalVelocityNoise, then the
 * single length value, then velocity X, Y and Z. DeserializeInner reads eight values with
 * ReadSingle into those same members of the target. Serialize just forwards to SerializeInner, and
 * CreateInstance supplies the empty object to fill.
 */
namespace BoostSerializers
{
    //Serializer for "Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment"
    public class Tomahawk_Runtime_Rendering_Particles_ParticleSourceSegment : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Constant full type name; ShortTypeName is the part after the last dot.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment"; } }
        public override string ShortTypeName { get { return "ParticleSourceSegment"; } }

        /// <summary>
        /// Members that DeserializeInner never assigns keep whatever the parameterless constructor
        /// gives them.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment();
        }

        //Serialize an object
        public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    SerializeInner(obj2Serialize, writer);	
        }
        
        //Inner Serializer
        public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // A null or differently typed obj2Serialize makes the as-cast return null, so this
		    // access throws NullReferenceException and nothing of the object is written.
		    var src_HorizontalVelocityNoise_X = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).HorizontalVelocityNoise.X;
		    writer.Write(src_HorizontalVelocityNoise_X);
		    var src_HorizontalVelocityNoise_Y = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).HorizontalVelocityNoise.Y;
		    writer.Write(src_HorizontalVelocityNoise_Y);
		    var src_VerticalVelocityNoise_X = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).VerticalVelocityNoise.X;
		    writer.Write(src_VerticalVelocityNoise_X);
		    var src_VerticalVelocityNoise_Y = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).VerticalVelocityNoise.Y;
		    writer.Write(src_VerticalVelocityNoise_Y);
		    // A single length value stands where the rectangle serializer writes inner and outer
		    // extents, so this record is 2+2+1+3 = 8 values long against the rectangle's 11, and
		    // the two layouts are not interchangeable.
		    var src_length = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).length;
		    writer.Write(src_length);
		    // velocity must stay last and in X, Y, Z order, because DeserializeInner assigns the
		    // sixth, seventh and eighth values it reads to velocity.X, velocity.Y and velocity.Z.
		    var src_velocity_X = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).velocity.X;
		    writer.Write(src_velocity_X);
		    var src_velocity_Y = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).velocity.Y;
		    writer.Write(src_velocity_Y);
		    var src_velocity_Z = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).velocity.Z;
		    writer.Write(src_velocity_Z);
        }

        //Deserialize an object
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).HorizontalVelocityNoise.X = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).HorizontalVelocityNoise.Y = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).VerticalVelocityNoise.X = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).VerticalVelocityNoise.Y = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).length = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).velocity.X = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).velocity.Y = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceSegment).velocity.Z = reader.ReadSingle();
        }
    }
}
