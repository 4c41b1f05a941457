/*
 * Converts one UnlockableArtwork entry to and from a SerialBoost stream as three fields in order:
 * ArtworkId, ImageAsset, then Thumbnail. UnlockableDefinitions calls into this through
 * SerializeObjectField and DeserializeObjectField for each item in its Artworks list.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_Unlockables_UnlockableDefinitions_UnlockableArtwork : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableArtwork";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "UnlockableArtwork";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableArtwork();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableArtwork entityToSerialize = obj2Serialize as global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableArtwork;
            // The enum goes out as its Int32 value, and the reader casts that Int32 back to
            // SaveGame.Artworks.
            writer.Write((int)entityToSerialize.ArtworkId);
            // A null path is written as an empty string, so after a round trip a null ImageAsset
            // or Thumbnail comes back as "" rather than null.
            writer.Write(entityToSerialize.ImageAsset != null ? entityToSerialize.ImageAsset : "");
            writer.Write(entityToSerialize.Thumbnail != null ? entityToSerialize.Thumbnail : "");
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableArtwork entityToSerialize = targetObj as global::RotoGame.Logic.Unlockables.UnlockableDefinitions.UnlockableArtwork;
            // The cast has no range check, so any stored Int32 becomes an Artworks value even if
            // no named member matches it.
            entityToSerialize.ArtworkId = (global::RotoGame.Storage.SaveGame.Artworks)reader.ReadInt32();
            // The two strings must be read in the same order they were written, because they share
            // one type and nothing in the stream tells them apart.
            entityToSerialize.ImageAsset = reader.ReadString();
            entityToSerialize.Thumbnail = reader.ReadString();
        }
        #endregion 
    }
}
