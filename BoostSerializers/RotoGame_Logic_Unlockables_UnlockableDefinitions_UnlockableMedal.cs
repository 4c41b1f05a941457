/*
 * Converts one UnlockableMedal entry to and from a SerialBoost stream as three fields in order:
 * MedalId, MedalName, then MedalDescription. UnlockableDefinitions uses this through
 * SerializeObjectField and DeserializeObjectField for each item in its Medals list.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_Unlockables_UnlockableDefinitions_UnlockableMedal : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableMedal";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "UnlockableMedal";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableMedal();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableMedal entityToSerialize = obj2Serialize as global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableMedal;
            // MedalId is stored as its underlying Int32 and cast back to SaveGame.Medals when
            // read.
            writer.Write((int)entityToSerialize.MedalId);
            // A null name or description is written as an empty string, so it comes back as ""
            // after a round trip, never null.
            writer.Write(entityToSerialize.MedalName != null ? entityToSerialize.MedalName : "");
            writer.Write(entityToSerialize.MedalDescription != null ? entityToSerialize.MedalDescription : "");
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableMedal entityToSerialize = targetObj as global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableMedal;
            // There is no range check on the cast, so an Int32 with no matching Medals member
            // still becomes a Medals value.
            entityToSerialize.MedalId = (global::RotoGame.Storage.SaveGame.Medals)reader.ReadInt32();
            // Name is read before description to match the writer; swapping these two reads would
            // silently swap the two texts.
            entityToSerialize.MedalName = reader.ReadString();
            entityToSerialize.MedalDescription = reader.ReadString();
        }
        #endregion 
    }
}
