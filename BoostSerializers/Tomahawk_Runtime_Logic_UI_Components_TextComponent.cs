using Tomahawk.Runtime.Logic.UI.Components;

namespace BoostSerializers
{
    /// <summary>
    /// Handles serialization/deserialization of the TextComponent class.
    /// </summary>
    public class Tomahawk_Runtime_Logic_UI_Components_TextComponent : Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
    	public override string TypeName
		{
		    get
		    {
		        return "Tomahawk.Runtime.Logic.UI.Components.TextComponent";
		    }
		}
		
		/// This gives you the type name without the "file-id" that appears 
		/// at the front of the type-name.
		public override string ShortTypeName
		{
		    get
		    {
		        return "TextComponent";
		    }
		}
		
		public override object CreateInstance()
		{
			return new TextComponent();
		}

        /// <summary>
        /// Serializes an instance of TextComponent using the provided writer.
        /// </summary>
        public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }
        
        public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            // Six fields in fixed order: a bool, a string, a bool, then three strings.
            TextComponent Result = obj2Serialize as TextComponent;
            
            //Serialize the inner-objects, fields, and properties, and what-not.
            writer.Write(Result.bDoesWordWrap);
            
            // Null strings are written as empty and read back as empty, never null.
            writer.Write(Result.StyleName != null ? Result.StyleName : "");
            
            writer.Write(Result.Unlocalized);
            
            writer.Write(Result.effectChannel != null ? Result.effectChannel : "");
            
            writer.Write(Result.Text != null ? Result.Text : "");
            
            writer.Write(Result.ResourcePool != null ? Result.ResourcePool : "");
        }
        
        /// <summary>
        /// Desrializes data from the reader and puts it into the specified object.
        /// </summary>
        public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
            TextComponent Result = targetObj as TextComponent;
           
            // The read order mirrors SerializeInner exactly; swapping any pair shifts every later
            // field.
            Result.bDoesWordWrap = reader.ReadBoolean();
            
            Result.StyleName = reader.ReadString();
            
            Result.Unlocalized = reader.ReadBoolean();
            
            Result.effectChannel = reader.ReadString();
            
            Result.Text = reader.ReadString();
            
            Result.ResourcePool = reader.ReadString();
        }
    }
}
