using System;
using Tomahawk.Serialization.SerialBoost.IO;

namespace Tomahawk.Serialization.SerialBoost
{
    /// <summary>
    /// Base of the generated binary serializers. Each one handles one type, named by TypeName,
    /// and writes that type's fields in a fixed order with no names or tags; the reader's order
    /// is the format. SerialBoost finds the serializers by reflection (public classes in the
    /// namespace BoostSerializers) and keys them by TypeName.
    /// </summary>
    public abstract class BoostSerializer
    {
        /// <summary>
        /// Full name of the serialized type, nested types joined with '.'. The key that ties a
        /// stored object to this serializer.
        /// </summary>
        public abstract string TypeName { get; }

        /// <summary>
        /// Last segment of TypeName. Not unique across the program.
        /// </summary>
        public abstract string ShortTypeName { get; }

        /// <summary>
        /// A new, empty object of the serialized type, to be filled by DeserializeInner.
        /// </summary>
        public abstract object CreateInstance();

        /// <summary>
        /// Writes the object's fields; adds no header or type tag of its own.
        /// </summary>
        public abstract void Serialize(object obj2Serialize, EndianBinaryWriter writer);

        /// <summary>
        /// Writes the fields of the serialized type. By default the serializer registered for
        /// the nearest base type writes them; with none, nothing is written.
        /// </summary>
        public virtual void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            BoostSerializer baseSerializer = this.GetBaseSerializer(obj2Serialize);
            if (baseSerializer != null)
                baseSerializer.SerializeInner(obj2Serialize, writer);
        }

        /// <summary>
        /// Reads into targetObj what SerializeInner wrote, in the same order. By default the
        /// serializer registered for the nearest base type reads it.
        /// </summary>
        public virtual void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            BoostSerializer baseSerializer = this.GetBaseSerializer(targetObj);
            if (baseSerializer != null)
                baseSerializer.DeserializeInner(reader, targetObj);
        }

        /// <summary>
        /// Creates an object of the serialized type and fills it from the reader.
        /// </summary>
        public object Deserialize(EndianBinaryReader reader)
        {
            object obj = this.CreateInstance();
            this.DeserializeInner(reader, obj);
            return obj;
        }

        /// <summary>
        /// Writes an object field: a presence flag (false for null), then the TypeName of the
        /// value's runtime type, then that type's serializer output. Abstract and base typed
        /// fields are told apart only by this type name.
        /// </summary>
        protected void SerializeObjectField<T>(EndianBinaryWriter writer, T value)
        {
            SerialBoost.Instance.WriteObjectField(writer, value);
        }

        /// <summary>
        /// Reads what SerializeObjectField wrote; an absent object gives default(T).
        /// </summary>
        protected T DeserializeObjectField<T>(EndianBinaryReader reader)
        {
            object value = SerialBoost.Instance.ReadObjectField(reader);
            return value == null ? default(T) : (T)value;
        }

        /// <summary>
        /// Walks the object's type up past the type this serializer handles, to the first base
        /// type that has a serializer. Starting from the object's type keeps a chain of
        /// serializers without inner routines from calling back into themselves.
        /// </summary>
        private BoostSerializer GetBaseSerializer(object obj)
        {
            bool pastSelf = false;
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                string key = SerialBoost.GetTypeName(type);
                if (pastSelf)
                {
                    BoostSerializer serializer = SerialBoost.Instance.GetSerializer(key);
                    if (serializer != null)
                        return serializer;
                }
                else if (key == this.TypeName)
                {
                    pastSelf = true;
                }
            }
            return null;
        }
    }
}
