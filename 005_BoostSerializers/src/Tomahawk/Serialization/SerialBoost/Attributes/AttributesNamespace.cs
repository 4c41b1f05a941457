namespace Tomahawk.Serialization.SerialBoost.Attributes
{
    /// <summary>
    /// Holds the namespace that serializer files import; no attribute of it is in use.
    /// </summary>
    internal static class AttributesNamespace
    {
    }
}
