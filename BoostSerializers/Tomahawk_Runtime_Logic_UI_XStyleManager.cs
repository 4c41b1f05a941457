using System;
using Tomahawk.Runtime.Logic.UI;

namespace BoostSerializers
{
    /// <summary>
    /// Handles serialization/deserialization of the XStyleManager class.
    /// </summary>
    public class Tomahawk_Runtime_Logic_UI_XStyleManager : Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
    	public override string TypeName
		{
		    get
		    {
		        return "Tomahawk.Runtime.Logic.UI.XStyleManager";
		    }
		}
		
		/// This gives you the type name without the "file-id" that appears 
		/// at the front of the type-name.
		public override string ShortTypeName
		{
		    get
		    {
		        return "XStyleManager";
		    }
		}
		
		public override object CreateInstance()
		{
			return new XStyleManager();
		}

        /// <summary>
        /// Serializes an instance of XStyleManager using the provided writer.
        /// </summary>
        public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }
        
        public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            XStyleManager Result = obj2Serialize as XStyleManager;
            
            //Serialize the inner-objects, fields, and properties, and what-not.
            writer.Write(Result.TextStyleList != null);
            // A presence flag, then a count, then each style through its own serializer.
            if (Result.TextStyleList != null)
            {
                writer.Write(Result.TextStyleList.Count);
                foreach (XStyleManager.TextStyle Vals in Result.TextStyleList)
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
            XStyleManager Result = targetObj as XStyleManager;
           
            if (reader.ReadBoolean())
            {
                Result.TextStyleList = new Tomahawk.Serialization.SerialBoost.SerializableList<XStyleManager.TextStyle>();
                // A count of zero or less reads no styles and leaves the list empty.
                for (int cntr = reader.ReadInt32(); cntr > 0; cntr--)
                {
                    // Each style is read through the shared object-field path so its own
                    // serializer handles it.
                    var newObj = this.DeserializeObjectField<XStyleManager.TextStyle>(reader);
                    Result.TextStyleList.Add(newObj);
                }
            }
            else Result.TextStyleList = null;
        }
    }
}
