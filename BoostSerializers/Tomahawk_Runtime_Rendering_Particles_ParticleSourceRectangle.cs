/*
 * Writes a ParticleSourceRectangle as a flat run of eleven numeric values and reads them back in
 * the same sequence. SerializeInner takes two components each from HorizontalVelocityNoise,
 * VerticalVelocityNoise, innerExtents and outerExtents, then three from velocity, and hands each
 * one to the writer. DeserializeInner reads eleven values with ReadSingle and stores them into the
 * same components of a target object, such as one made by CreateInstance. Serialize only forwards
 * to SerializeInner. Nothing in the stream names a field, so the position of each value is the
 * whole format.
 */
namespace BoostSerializers
{
    //Serializer for "Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle"
    public class Tomahawk_Runtime_Rendering_Particles_ParticleSourceRectangle : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Constant, full namespace-qualified name of the handled type; ShortTypeName below is the
        /// same name without its namespace.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle"; } }
        public override string ShortTypeName { get { return "ParticleSourceRectangle"; } }

        /// <summary>
        /// Builds an empty target with the parameterless constructor; any member that
        /// DeserializeInner does not assign keeps the value the constructor gives it.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle();
        }

        //Serialize an object
        public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // Adds no header or marker of its own, so Serialize and SerializeInner put identical
		    // values into the writer.
		    SerializeInner(obj2Serialize, writer);	
        }
        
        //Inner Serializer
        public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
		    // The as-cast yields null if obj2Serialize is null or of another type, and this member
		    // access then throws NullReferenceException before anything is written for the object.
		    var src_HorizontalVelocityNoise_X = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).HorizontalVelocityNoise.X;
		    writer.Write(src_HorizontalVelocityNoise_X);
		    var src_HorizontalVelocityNoise_Y = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).HorizontalVelocityNoise.Y;
		    writer.Write(src_HorizontalVelocityNoise_Y);
		    var src_VerticalVelocityNoise_X = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).VerticalVelocityNoise.X;
		    writer.Write(src_VerticalVelocityNoise_X);
		    var src_VerticalVelocityNoise_Y = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).VerticalVelocityNoise.Y;
		    writer.Write(src_VerticalVelocityNoise_Y);
		    // Values go out strictly in the order DeserializeInner reads them: the noise pairs
		    // first, then the inner and outer extents, then velocity. Swapping only the
		    // innerExtents and outerExtents writes here would, on reading, load the outer size
		    // into innerExtents and the inner size into outerExtents.
		    var src_innerExtents_X = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).innerExtents.X;
		    writer.Write(src_innerExtents_X);
		    var src_innerExtents_Y = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).innerExtents.Y;
		    writer.Write(src_innerExtents_Y);
		    var src_outerExtents_X = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).outerExtents.X;
		    writer.Write(src_outerExtents_X);
		    var src_outerExtents_Y = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).outerExtents.Y;
		    writer.Write(src_outerExtents_Y);
		    // velocity contributes three components, X, Y and Z, while every other member
		    // contributes two, so each object takes 2+2+2+2+3 = 11 values.
		    var src_velocity_X = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).velocity.X;
		    writer.Write(src_velocity_X);
		    var src_velocity_Y = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).velocity.Y;
		    writer.Write(src_velocity_Y);
		    var src_velocity_Z = (obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).velocity.Z;
		    // Last value of the record; the reader also stops after velocity.Z, leaving the stream
		    // just past this object's values.
		    writer.Write(src_velocity_Z);
        }

        //Deserialize an object
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).HorizontalVelocityNoise.X = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).HorizontalVelocityNoise.Y = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).VerticalVelocityNoise.X = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).VerticalVelocityNoise.Y = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).innerExtents.X = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).innerExtents.Y = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).outerExtents.X = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).outerExtents.Y = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).velocity.X = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).velocity.Y = reader.ReadSingle();
		    (targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceRectangle).velocity.Z = reader.ReadSingle();
        }
    }
}
