/*
 * Serializes a quaternion animation track, starting with the shared track header of name,
 * targetName, propertyName and interpolation. Four strings then follow for the x, y, z and w
 * components. DeserializeInner assigns them back in the same sequence, since the binary layout
 * carries no field names.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;

namespace BoostSerializers
{
  public class Tomahawk_Runtime_Timeline_QuaternionTrack : BoostSerializer
  {
    public override string TypeName
    {
      get { return "Tomahawk.Runtime.Timeline.QuaternionTrack"; }
    }

    public override string ShortTypeName
    {
      get { return "QuaternionTrack"; }
    }

    public override object CreateInstance()
    {
      return new QuaternionTrack();
    }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
      this.SerializeInner(obj2Serialize, writer);
    }
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
      QuaternionTrack quaternionTrack = obj2Serialize as QuaternionTrack;
      // Each string falls back to empty text when null, so null values do not survive a round
      // trip.
      writer.Write((quaternionTrack.name != null ? quaternionTrack.name : ""));
      writer.Write((quaternionTrack.targetName != null ? quaternionTrack.targetName : ""));
      writer.Write((quaternionTrack.propertyName != null ? quaternionTrack.propertyName : ""));
      // Interpolation is stored as a 32-bit int and restored by a cast to
      // BaseTrack.InterpolationMethod.
      writer.Write((int)quaternionTrack.interpolation);
      writer.Write((quaternionTrack.x != null ? quaternionTrack.x : ""));
      writer.Write((quaternionTrack.y != null ? quaternionTrack.y : ""));
      writer.Write((quaternionTrack.z != null ? quaternionTrack.z : ""));
      writer.Write((quaternionTrack.w != null ? quaternionTrack.w : ""));
    }
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
      QuaternionTrack quaternionTrack = targetObj as QuaternionTrack;
      quaternionTrack.name = reader.ReadString();
      quaternionTrack.targetName = reader.ReadString();
      quaternionTrack.propertyName = reader.ReadString();
      quaternionTrack.interpolation = (BaseTrack.InterpolationMethod)reader.ReadInt32();
      // The component strings follow the header directly, in x, y, z, w order. Reading them out of
      // that order would misalign or swap the components.
      quaternionTrack.x = reader.ReadString();
      quaternionTrack.y = reader.ReadString();
      quaternionTrack.z = reader.ReadString();
      quaternionTrack.w = reader.ReadString();
    }
  }
}
