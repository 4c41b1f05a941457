/*
 * Writes and reads a CenterMapObjectAction as its Target string followed by the
 * bImmediateCentering flag. Serialize passes straight to SerializeInner.
 */
using RotoGame.Logic.MapGame.Actions;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_MapGame_Actions_CenterMapObjectAction : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.MapGame.Actions.CenterMapObjectAction"; }
        }

        public override string ShortTypeName
        {
            get { return "CenterMapObjectAction"; }
        }

        public override object CreateInstance()
        {
            return new CenterMapObjectAction();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            CenterMapObjectAction action = obj2Serialize as CenterMapObjectAction;
            // A null Target goes onto the stream as an empty string and reads back as empty.
            writer.Write(action.Target != null ? action.Target : "");
            writer.Write(action.bImmediateCentering);
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            CenterMapObjectAction action = targetObj as CenterMapObjectAction;
            // Fields are read in the written order, string then Boolean; swapping the two lines
            // would misread the bytes of both.
            action.Target = reader.ReadString();
            action.bImmediateCentering = reader.ReadBoolean();
        }
    }
}
