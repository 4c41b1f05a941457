namespace Tomahawk.Serialization.SerialBoost.Attributes
{
    // Declares the namespace that serializer files import; no attribute of it is in use.
}
