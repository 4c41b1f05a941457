namespace Tomahawk.Serialization.SerialBoost.Debugging
{
    // Declares the namespace that serializer files import; no debugging helper of it is in use.
}
