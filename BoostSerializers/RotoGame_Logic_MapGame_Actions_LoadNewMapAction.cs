/*
 * Converts a LoadNewMapAction to and from the stream as two strings, Target and then RevealRoom.
 * Serialize passes straight to SerializeInner, and DeserializeInner reads both fields in that
 * order into an instance from CreateInstance.
 */
using RotoGame.Logic.MapGame.Actions;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_MapGame_Actions_LoadNewMapAction : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.MapGame.Actions.LoadNewMapAction"; }
        }

        public override string ShortTypeName
        {
            get { return "LoadNewMapAction"; }
        }

        public override object CreateInstance()
        {
            return new LoadNewMapAction();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            LoadNewMapAction action = obj2Serialize as LoadNewMapAction;
            writer.Write(action.Target != null ? action.Target : "");
            // Like Target, a null RevealRoom is written as an empty string, so both fields come
            // back empty instead of null.
            writer.Write(action.RevealRoom != null ? action.RevealRoom : "");
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            LoadNewMapAction action = targetObj as LoadNewMapAction;
            // Target is read before RevealRoom to match the write order; since both are strings,
            // swapping the reads would exchange their values without any error.
            action.Target = reader.ReadString();
            action.RevealRoom = reader.ReadString();
        }
    }
}
