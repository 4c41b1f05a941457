using System;
using static Tomahawk.Runtime.Localization.LocalizationManager;

namespace BoostSerializers
{
    /// <summary>
    /// Handles serialization/deserialization of the LocalizationPackage class.
    /// </summary>
    public class Tomahawk_Runtime_Localization_LocalizationManager_LocalizationPackage : Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
    	public override string TypeName
		{
		    get
		    {
		        return "Tomahawk.Runtime.Localization.LocalizationManager.LocalizationPackage";
		    }
		}
		
		/// This gives you the type name without the "file-id" that appears 
		/// at the front of the type-name.
		public override string ShortTypeName
		{
		    get
		    {
		        return "LocalizationPackage";
		    }
		}
		
		public override object CreateInstance()
		{
			return new LocalizationPackage();
		}

        /// <summary>
        /// Serializes an instance of LocalizationPackage using the provided writer.
        /// </summary>
        public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }
        
        public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            LocalizationPackage Result = obj2Serialize as LocalizationPackage;
            
            //Serialize the inner-objects, fields, and properties, and what-not.
            writer.Write(Result.PackageName != null ? Result.PackageName : "");
            
            // The language is stored as its integer value, so renumbering the enum changes what
            // stored packages mean.
            writer.Write((int)Result.Language);
            
            // Flag then count then items: a null Phrases list is kept apart from an empty one.
            writer.Write(Result.Phrases != null);
            if (Result.Phrases != null)
            {
                writer.Write(Result.Phrases.Count);
                foreach (Phrase Vals in Result.Phrases)
                {
                    this.SerializeObjectField(writer, Vals);
                }
            }
        }
        
        /// <summary>
        /// Desrializes data from the reader and puts it into the specified object.
        /// </summary>
        public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
            LocalizationPackage Result = targetObj as LocalizationPackage;
           
            Result.PackageName = reader.ReadString();
            
            // Any integer is cast back without a range check, so an unknown value becomes an
            // undefined Language.
            Result.Language = (Language)reader.ReadInt32();
            
            if (reader.ReadBoolean())
            {
                Result.Phrases = new Tomahawk.Serialization.SerialBoost.SerializableList<Phrase>();
                // Non-positive counts read no phrases and leave an empty list.
                for (int cntr = reader.ReadInt32(); cntr > 0; cntr--)
                {
                    var newObj = this.DeserializeObjectField<Phrase>(reader);
                    Result.Phrases.Add(newObj);
                }
            }
            else Result.Phrases = null;
        }
    }
}
