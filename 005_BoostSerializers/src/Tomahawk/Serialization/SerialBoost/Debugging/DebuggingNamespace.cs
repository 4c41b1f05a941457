namespace Tomahawk.Serialization.SerialBoost.Debugging
{
    /// <summary>
    /// Holds the namespace that serializer files import; no debugging helper of it is in use.
    /// </summary>
    internal static class DebuggingNamespace
    {
    }
}
