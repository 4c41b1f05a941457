using static Tomahawk.Runtime.Localization.LocalizationManager;

namespace BoostSerializers
{
    /// <summary>
    /// Handles serialization/deserialization of the Phrase class.
    /// </summary>
    public class Tomahawk_Runtime_Localization_LocalizationManager_Phrase : Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
    	public override string TypeName
		{
		    get
		    {
		        return "Tomahawk.Runtime.Localization.LocalizationManager.Phrase";
		    }
		}
		
		/// This gives you the type name without the "file-id" that appears 
		/// at the front of the type-name.
		public override string ShortTypeName
		{
		    get
		    {
		        return "Phrase";
		    }
		}
		
		public override object CreateInstance()
		{
			return new Phrase();
		}

        /// <summary>
        /// Serializes an instance of Phrase using the provided writer.
        /// </summary>
        public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }
        
        public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            // Two strings in fixed order, Id then Text; both turn null into empty, so a null Id
            // reads back as "".
            Phrase Result = obj2Serialize as Phrase;
            
            //Serialize the inner-objects, fields, and properties, and what-not.
            writer.Write(Result.Id != null ? Result.Id : "");
            
            writer.Write(Result.Text != null ? Result.Text : "");
        }
        
        /// <summary>
        /// Desrializes data from the reader and puts it into the specified object.
        /// </summary>
        public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
            Phrase Result = targetObj as Phrase;
           
            // Must read in the order written: Id before Text.
            Result.Id = reader.ReadString();
            
            Result.Text = reader.ReadString();
        }
    }
}
