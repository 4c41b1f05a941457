/*
 * Writes a UIVideo to a binary stream as a fixed sequence of fields and reads the same sequence
 * back into an existing object. The inherited UIControl fields come first: name, visibility,
 * bounds, rotation, scale, origin, children, effect channel and depth. The video's own flip flags,
 * color, video name and playback flags follow. Serialize only forwards to SerializeInner.
 * DeserializeInner must read exactly what SerializeInner wrote, in the same order and with
 * matching sizes, so any field added, removed or moved in one method must change in the other as
 * well.
 */
using System;
using Tomahawk.Runtime.LoadingScreens;
using Microsoft.Xna.Framework;

namespace BoostSerializers
{
    /// <summary>
    /// Handles serialization/deserialization of the UIVideo class.
    /// </summary>
    public class Tomahawk_Runtime_LoadingScreens_UIVideo : Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
    	public override string TypeName
		{
		    get
		    {
		        return "Tomahawk.Runtime.LoadingScreens.UIVideo";
		    }
		}
		
		/// This gives you the type name without the "file-id" that appears 
		/// at the front of the type-name.
		public override string ShortTypeName
		{
		    get
		    {
		        return "UIVideo";
		    }
		}
		
		public override object CreateInstance()
		{
			// Returns a UIVideo with default values; DeserializeInner fills an object like this in
			// place rather than creating one.
			return new UIVideo();
		}

        /// <summary>
        /// Serializes an instance of UIVideo using the provided writer.
        /// </summary>
        public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            // No header or type tag is written here, only the field sequence from SerializeInner.
            SerializeInner(obj2Serialize, writer);
        }
        
        public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            // If obj2Serialize is not a UIVideo, the as cast yields null and the first member
            // access below throws NullReferenceException.
            UIVideo Result = obj2Serialize as UIVideo;
            
            //Serialize the inner-objects, fields, and properties, and what-not.
            writer.Write(((UIControl)Result).Name != null ? ((UIControl)Result).Name : "");
            
            writer.Write(((UIControl)Result).Visible);
            
            // Left, Top, Width and Height are read back with ReadInt32, so each write here must
            // stay four bytes wide or every later field is misread.
            writer.Write(((UIControl)Result).Left);
            
            writer.Write(((UIControl)Result).Top);
            
            writer.Write(((UIControl)Result).Width);
            
            writer.Write(((UIControl)Result).Height);
            
            writer.Write(((UIControl)Result).Rotation);
            
            writer.Write(((UIControl)Result).Localized);
            
            writer.Write(((UIControl)Result).Scale.X);
            writer.Write(((UIControl)Result).Scale.Y);
            
            writer.Write(((UIControl)Result).Origin.X);
            writer.Write(((UIControl)Result).Origin.Y);
            
            // Children are written as a presence flag, then a count, then one record per child. A
            // null list writes only false, while a list of two writes true, 2 and two child
            // records. An empty list writes true and 0 and comes back as an empty list, not null.
            writer.Write(((UIControl)Result).children != null);
            if (((UIControl)Result).children != null)
            {
                writer.Write(((UIControl)Result).children.Count);
                foreach (UIControl Vals in ((UIControl)Result).children)
                {
                    this.SerializeObjectField(writer, Vals);
                }
            }
            
            // A null EffectChannel is written as an empty string, so it reads back as "" rather
            // than null; Name and VideoName behave the same way.
            writer.Write(((UIControl)Result).EffectChannel != null ? ((UIControl)Result).EffectChannel : "");
            
            writer.Write(((UIControl)Result).Depth);
            
            writer.Write(Result.FlipHorizontally);
            
            writer.Write(Result.FlipVertically);
            
            // The color is stored as four single bytes in R, G, B, A order, matching the four
            // ReadByte calls.
            writer.Write(Result.Color.R);
            
            writer.Write(Result.Color.G);
            
            writer.Write(Result.Color.B);
            
            writer.Write(Result.Color.A);
            
            writer.Write(Result.VideoName != null ? Result.VideoName : "");
            
            writer.Write(Result.Autoplay);
            
            writer.Write(Result.Mute);
            
            // Loop is the last field; any new field belongs after it in both this method and
            // DeserializeInner.
            writer.Write(Result.Loop);
        }
        
        /// <summary>
        /// Desrializes data from the reader and puts it into the specified object.
        /// </summary>
        public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
            // targetObj must already be a UIVideo, such as one from CreateInstance; its fields are
            // overwritten in place.
            UIVideo Result = targetObj as UIVideo;
           
            ((UIControl)Result).Name = reader.ReadString();
            
            ((UIControl)Result).Visible = reader.ReadBoolean();
            
            ((UIControl)Result).Left = reader.ReadInt32();
            
            ((UIControl)Result).Top = reader.ReadInt32();
            
            ((UIControl)Result).Width = reader.ReadInt32();
            
            ((UIControl)Result).Height = reader.ReadInt32();
            
            ((UIControl)Result).Rotation = reader.ReadSingle();
            
            ((UIControl)Result).Localized = reader.ReadBoolean();
            
            ((UIControl)Result).Scale.X = reader.ReadSingle();
            ((UIControl)Result).Scale.Y = reader.ReadSingle();
            
            ((UIControl)Result).Origin.X = reader.ReadSingle();
            ((UIControl)Result).Origin.Y = reader.ReadSingle();
            
            // A false flag sets children to null, which discards any list the object already had.
            if (reader.ReadBoolean())
            {
                ((UIControl)Result).children = new Tomahawk.Serialization.SerialBoost.SerializableList<UIControl>();
                // The count is read once and the loop runs down to zero, so a count of 0 or less
                // adds no children.
                for (int cntr = reader.ReadInt32(); cntr > 0; cntr--)
                {
                    var newObj = this.DeserializeObjectField<UIControl>(reader);
                    ((UIControl)Result).children.Add(newObj);
                }
            }
            else ((UIControl)Result).children = null;
            
            ((UIControl)Result).EffectChannel = reader.ReadString();
            
            ((UIControl)Result).Depth = reader.ReadSingle();
            
            Result.FlipHorizontally = reader.ReadBoolean();
            
            Result.FlipVertically = reader.ReadBoolean();
            
            Result.Color.R = reader.ReadByte();
            
            Result.Color.G = reader.ReadByte();
            
            Result.Color.B = reader.ReadByte();
            
            Result.Color.A = reader.ReadByte();
            
            Result.VideoName = reader.ReadString();
            
            Result.Autoplay = reader.ReadBoolean();
            
            Result.Mute = reader.ReadBoolean();
            
            Result.Loop = reader.ReadBoolean();
        }
    }
}
