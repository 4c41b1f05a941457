/*
 * Writes an XStyleManager.TextStyle to a binary stream as a fixed sequence of fields and reads it
 * back into an existing object. The order is name, font asset, alignment, margin and five colors
 * (default, selected, selected-alt, pressed, shadow), then the shadow settings. Each pair is
 * written vertical first, then horizontal. On the read side, each nested value is built in a
 * local, filled field by field and then assigned to the TextStyle in one step. The two methods
 * must keep the same order and sizes, because the stream carries no field names.
 */
using Tomahawk.Runtime.Logic.UI;

namespace BoostSerializers
{
    /// <summary>
    /// Handles serialization/deserialization of the TextStyle class.
    /// </summary>
    public class Tomahawk_Runtime_Logic_UI_XStyleManager_TextStyle : Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
    	public override string TypeName
		{
		    get
		    {
		        return "Tomahawk.Runtime.Logic.UI.XStyleManager.TextStyle";
		    }
		}
		
		/// This gives you the type name without the "file-id" that appears 
		/// at the front of the type-name.
		public override string ShortTypeName
		{
		    get
		    {
		        return "TextStyle";
		    }
		}
		
		/// <summary>
		/// Returns a default TextStyle; DeserializeInner overwrites fields in place on an object
		/// like this.
		/// </summary>
		public override object CreateInstance()
		{
			return new XStyleManager.TextStyle();
		}

        /// <summary>
        /// Serializes an instance of TextStyle using the provided writer.
        /// </summary>
        public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            // Only the field sequence from SerializeInner is written, with no header.
            SerializeInner(obj2Serialize, writer);
        }
        
        public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            // A non-TextStyle argument makes this cast yield null, and the next line then throws
            // NullReferenceException.
            XStyleManager.TextStyle Result = obj2Serialize as XStyleManager.TextStyle;
            
            //Serialize the inner-objects, fields, and properties, and what-not.
            writer.Write(Result.Name != null ? Result.Name : "");
            
            // Null Name and FontAsset are written as empty strings and so read back as "" rather
            // than null.
            writer.Write(Result.FontAsset != null ? Result.FontAsset : "");
            
            // Alignment enums are cast to int here and cast back on read; a number with no named
            // member still comes back as that number.
            writer.Write((int)Result.Alignment.VerticalAlign);
            
            writer.Write((int)Result.Alignment.HorizontalAlign);
            
            // Margin values are cast to int to match the ReadInt32 calls that restore them.
            writer.Write((int)Result.Margin.Vertical);
            
            writer.Write((int)Result.Margin.Horizontal);
            
            // Each color takes four bytes in R, G, B, A order, so the five colors occupy 20
            // consecutive bytes.
            writer.Write(Result.DefaultColor.R);
            
            writer.Write(Result.DefaultColor.G);
            
            writer.Write(Result.DefaultColor.B);
            
            writer.Write(Result.DefaultColor.A);
            
            writer.Write(Result.SelectedColor.R);
            
            writer.Write(Result.SelectedColor.G);
            
            writer.Write(Result.SelectedColor.B);
            
            writer.Write(Result.SelectedColor.A);
            
            writer.Write(Result.SelectedAltColor.R);
            
            writer.Write(Result.SelectedAltColor.G);
            
            writer.Write(Result.SelectedAltColor.B);
            
            writer.Write(Result.SelectedAltColor.A);
            
            writer.Write(Result.PressedColor.R);
            
            writer.Write(Result.PressedColor.G);
            
            writer.Write(Result.PressedColor.B);
            
            writer.Write(Result.PressedColor.A);
            
            writer.Write(Result.ShadowColor.R);
            
            writer.Write(Result.ShadowColor.G);
            
            writer.Write(Result.ShadowColor.B);
            
            writer.Write(Result.ShadowColor.A);
            
            // The shadow block is the Enabled flag followed by the two displacements, vertical
            // first. The reader restores them with ReadBoolean and two ReadInt32 calls.
            writer.Write(Result.Shadow.Enabled);
            
            writer.Write(Result.Shadow.VerticalDisplacement);
            
            writer.Write(Result.Shadow.HorizontalDisplacement);
        }
        
        /// <summary>
        /// Desrializes data from the reader and puts it into the specified object.
        /// </summary>
        public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
            // targetObj must already be a TextStyle; Name and FontAsset are overwritten, and the
            // nested values are replaced whole.
            XStyleManager.TextStyle Result = targetObj as XStyleManager.TextStyle;
           
            Result.Name = reader.ReadString();
            
            Result.FontAsset = reader.ReadString();
            
            // Building a fresh TextAlign and assigning it at once replaces the previous Alignment
            // entirely instead of editing its parts.
            XStyleManager.TextAlign SimplePacked0_Alignment;
            SimplePacked0_Alignment = new XStyleManager.TextAlign();
            // Vertical is read before horizontal to mirror the write order; swapping them would
            // exchange the two alignments without raising any error.
            SimplePacked0_Alignment.VerticalAlign = (XStyleManager.TextVAlign)reader.ReadInt32();
            SimplePacked0_Alignment.HorizontalAlign = (XStyleManager.TextHAlign)reader.ReadInt32();
            Result.Alignment = SimplePacked0_Alignment;
            
            XStyleManager.TextMargin SimplePacked0_Margin;
            SimplePacked0_Margin = new XStyleManager.TextMargin();
            SimplePacked0_Margin.Vertical = (int)reader.ReadInt32();
            SimplePacked0_Margin.Horizontal = (int)reader.ReadInt32();
            Result.Margin = SimplePacked0_Margin;
            
            // The five colors are read in write order (default, selected, selected-alt, pressed,
            // shadow); the numeric prefixes on the locals only keep their names distinct.
            XStyleManager.FontColor SimplePacked0_DefaultColor;
            SimplePacked0_DefaultColor = new XStyleManager.FontColor();
            SimplePacked0_DefaultColor.R = reader.ReadByte();
            SimplePacked0_DefaultColor.G = reader.ReadByte();
            SimplePacked0_DefaultColor.B = reader.ReadByte();
            SimplePacked0_DefaultColor.A = reader.ReadByte();
            Result.DefaultColor = SimplePacked0_DefaultColor;
            
            XStyleManager.FontColor SimplePacked1_SelectedColor;
            SimplePacked1_SelectedColor = new XStyleManager.FontColor();
            SimplePacked1_SelectedColor.R = reader.ReadByte();
            SimplePacked1_SelectedColor.G = reader.ReadByte();
            SimplePacked1_SelectedColor.B = reader.ReadByte();
            SimplePacked1_SelectedColor.A = reader.ReadByte();
            Result.SelectedColor = SimplePacked1_SelectedColor;
            
            XStyleManager.FontColor SimplePacked2_SelectedAltColor;
            SimplePacked2_SelectedAltColor = new XStyleManager.FontColor();
            SimplePacked2_SelectedAltColor.R = reader.ReadByte();
            SimplePacked2_SelectedAltColor.G = reader.ReadByte();
            SimplePacked2_SelectedAltColor.B = reader.ReadByte();
            SimplePacked2_SelectedAltColor.A = reader.ReadByte();
            Result.SelectedAltColor = SimplePacked2_SelectedAltColor;
            
            XStyleManager.FontColor SimplePacked3_PressedColor;
            SimplePacked3_PressedColor = new XStyleManager.FontColor();
            SimplePacked3_PressedColor.R = reader.ReadByte();
            SimplePacked3_PressedColor.G = reader.ReadByte();
            SimplePacked3_PressedColor.B = reader.ReadByte();
            SimplePacked3_PressedColor.A = reader.ReadByte();
            Result.PressedColor = SimplePacked3_PressedColor;
            
            XStyleManager.FontColor SimplePacked4_ShadowColor;
            SimplePacked4_ShadowColor = new XStyleManager.FontColor();
            SimplePacked4_ShadowColor.R = reader.ReadByte();
            SimplePacked4_ShadowColor.G = reader.ReadByte();
            SimplePacked4_ShadowColor.B = reader.ReadByte();
            SimplePacked4_ShadowColor.A = reader.ReadByte();
            Result.ShadowColor = SimplePacked4_ShadowColor;
            
            XStyleManager.ShadowProperties SimplePacked5_Shadow;
            SimplePacked5_Shadow = new XStyleManager.ShadowProperties();
            // Enabled comes first, then the vertical and horizontal displacements, matching the
            // last three writes in SerializeInner.
            SimplePacked5_Shadow.Enabled = reader.ReadBoolean();
            SimplePacked5_Shadow.VerticalDisplacement = (int)reader.ReadInt32();
            SimplePacked5_Shadow.HorizontalDisplacement = (int)reader.ReadInt32();
            Result.Shadow = SimplePacked5_Shadow;
        }
    }
}
