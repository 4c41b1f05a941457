/*
 * Converts a CheckTrialVersionMapAction to and from the stream as just its Target string.
 * Serialize forwards to SerializeInner, and DeserializeInner fills the instance made by
 * CreateInstance.
 */
using RotoGame.Logic.MapGame.Actions;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_MapGame_Actions_CheckTrialVersionMapAction : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.MapGame.Actions.CheckTrialVersionMapAction"; }
        }

        public override string ShortTypeName
        {
            get { return "CheckTrialVersionMapAction"; }
        }

        public override object CreateInstance()
        {
            return new CheckTrialVersionMapAction();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            CheckTrialVersionMapAction action = obj2Serialize as CheckTrialVersionMapAction;
            // Null is replaced with an empty string before writing, so a round trip turns a null
            // Target into an empty one.
            writer.Write(action.Target != null ? action.Target : "");
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            CheckTrialVersionMapAction action = targetObj as CheckTrialVersionMapAction;
            // The single string read here is the only data SerializeInner writes for this type.
            action.Target = reader.ReadString();
        }
    }
}
