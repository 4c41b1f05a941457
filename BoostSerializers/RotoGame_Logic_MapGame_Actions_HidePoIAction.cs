/*
 * Saves and loads a HidePoIAction as a single Target string. Serialize forwards to SerializeInner,
 * and DeserializeInner fills the instance from CreateInstance.
 */
using RotoGame.Logic.MapGame.Actions;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_MapGame_Actions_HidePoIAction : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.MapGame.Actions.HidePoIAction"; }
        }

        public override string ShortTypeName
        {
            get { return "HidePoIAction"; }
        }

        public override object CreateInstance()
        {
            return new HidePoIAction();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            HidePoIAction action = obj2Serialize as HidePoIAction;
            // Writing an empty string in place of null keeps the stream readable, but a null
            // Target reloads as empty.
            writer.Write(action.Target != null ? action.Target : "");
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            HidePoIAction action = targetObj as HidePoIAction;
            // Reads the one Target string; the layout has no version or flag, so both methods must
            // change together.
            action.Target = reader.ReadString();
        }
    }
}
