/*
 * Converts a VibrationPackage, a named list of rumble effects, to and from a SerialBoost binary
 * stream. SerializeInner writes PackageName, then an optional RumbleEffects list, and
 * DeserializeInner reads the same sequence back. Each RumbleEffect goes through
 * SerializeObjectField and DeserializeObjectField, so its byte layout belongs to that type's
 * serializer. CreateInstance provides the empty package that DeserializeInner fills.
 */
using System;

using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_Vibration_VibrationPackage : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Logic.Vibration.VibrationPackage";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "VibrationPackage";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Logic.Vibration.VibrationPackage();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            global::RotoGame.Logic.Vibration.VibrationPackage entityToSerialize = obj2Serialize as global::RotoGame.Logic.Vibration.VibrationPackage;
            // A null PackageName is written as "", so the reader gets an empty string back and
            // never null.
            writer.Write(entityToSerialize.PackageName != null ? entityToSerialize.PackageName : "");
            // The list is encoded as a Boolean non-null flag, then, only when true, an Int32 Count
            // and each effect. For example, three effects give true, 3, effect, effect, effect.
            writer.Write(entityToSerialize.RumbleEffects != null);
            if (entityToSerialize.RumbleEffects != null)
            {
                writer.Write(entityToSerialize.RumbleEffects.Count);
                foreach (global::Tomahawk.Runtime.Input.InputManager.RumbleEffect item in entityToSerialize.RumbleEffects)
                    this.SerializeObjectField(writer, item);
            }
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            global::RotoGame.Logic.Vibration.VibrationPackage entityToSerialize = targetObj as global::RotoGame.Logic.Vibration.VibrationPackage;
            entityToSerialize.PackageName = reader.ReadString();
            // False sets RumbleEffects to null and reads nothing more, matching the writer, which
            // emits only the flag for a null list.
            if (reader.ReadBoolean())
            {
                entityToSerialize.RumbleEffects = new SerializableList<global::Tomahawk.Runtime.Input.InputManager.RumbleEffect>();
                // The count drives a countdown loop; 0 or a negative value yields an empty list,
                // and N reads exactly N effects in stored order.
                int num = reader.ReadInt32();
                while (num > 0)
                {
                    global::Tomahawk.Runtime.Input.InputManager.RumbleEffect item = this.DeserializeObjectField<global::Tomahawk.Runtime.Input.InputManager.RumbleEffect>(reader);
                    entityToSerialize.RumbleEffects.Add(item);
                    num--;
                }
            }
            else
            {
                entityToSerialize.RumbleEffects = null;
            }
        }
        #endregion 
    }
}
