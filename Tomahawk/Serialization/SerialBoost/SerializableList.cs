using System.Collections.Generic;

namespace Tomahawk.Serialization.SerialBoost
{
    /// <summary>
    /// The list type of serialized fields. XmlSerializer writes it as a plain list of elements,
    /// and the binary serializers write a presence flag, a count and the items.
    /// </summary>
    public class SerializableList<T> : List<T>
    {
    }
}
