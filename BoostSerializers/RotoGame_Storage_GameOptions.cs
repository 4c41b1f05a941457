/*
 * Converts GameOptions settings to and from a SerialBoost binary stream. SerializeInner and
 * DeserializeInner walk the same fixed sequence: four numeric settings, two on/off flags, the
 * language as an Int32, then an optional GameSaves list. The reader consumes exactly what the
 * writer emits, so adding, removing or reordering a field on one side without the other misreads
 * everything after it. Each SaveGameIndex in the list is handled by its own serializer through the
 * object-field helpers.
 */
using System;

using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Storage_GameOptions : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Storage.GameOptions";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "GameOptions";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Storage.GameOptions();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            global::RotoGame.Storage.GameOptions entityToSerialize = obj2Serialize as global::RotoGame.Storage.GameOptions;
            // The reader takes these four back with ReadInt32, so the two sides agree only while
            // each value is written as a 32-bit integer.
            writer.Write(entityToSerialize.MusicVolume);
            writer.Write(entityToSerialize.FXVolume);
            writer.Write(entityToSerialize.Brightness);
            writer.Write(entityToSerialize.Contrast);
            writer.Write(entityToSerialize.OnlineServicesEnabled);
            writer.Write(entityToSerialize.VibrationEnabled);
            // Language is written as its Int32 value and cast back to LocalizationManager.Language
            // on read.
            writer.Write((int)entityToSerialize.Language);
            // As with every list here, a Boolean says whether GameSaves is non-null; only then do
            // an Int32 count and the entries follow.
            writer.Write(entityToSerialize.GameSaves != null);
            if (entityToSerialize.GameSaves != null)
            {
                writer.Write(entityToSerialize.GameSaves.Count);
                foreach (global::RotoGame.Storage.GameOptions.SaveGameIndex item in entityToSerialize.GameSaves)
                    this.SerializeObjectField(writer, item);
            }
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            // targetObj must be a GameOptions; with any other type the as-cast yields null, and
            // setting MusicVolume throws.
            global::RotoGame.Storage.GameOptions entityToSerialize = targetObj as global::RotoGame.Storage.GameOptions;
            entityToSerialize.MusicVolume = reader.ReadInt32();
            entityToSerialize.FXVolume = reader.ReadInt32();
            entityToSerialize.Brightness = reader.ReadInt32();
            entityToSerialize.Contrast = reader.ReadInt32();
            entityToSerialize.OnlineServicesEnabled = reader.ReadBoolean();
            entityToSerialize.VibrationEnabled = reader.ReadBoolean();
            // There is no range check on the cast, so an unknown number becomes an undefined
            // Language value.
            entityToSerialize.Language = (global::Tomahawk.Runtime.Localization.LocalizationManager.Language)reader.ReadInt32();
            // A false flag sets GameSaves to null. True reads a count and then that many entries;
            // for example, true,2 appends two SaveGameIndex objects to a new list.
            if (reader.ReadBoolean())
            {
                entityToSerialize.GameSaves = new SerializableList<global::RotoGame.Storage.GameOptions.SaveGameIndex>();
                int num = reader.ReadInt32();
                while (num > 0)
                {
                    global::RotoGame.Storage.GameOptions.SaveGameIndex item = this.DeserializeObjectField<global::RotoGame.Storage.GameOptions.SaveGameIndex>(reader);
                    entityToSerialize.GameSaves.Add(item);
                    num--;
                }
            }
            else
            {
                entityToSerialize.GameSaves = null;
            }
        }
        #endregion 
    }
}
