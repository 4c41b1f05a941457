/*
 * Converts a TimeList control to and from a binary stream by writing and reading its fields one
 * after another, with no names or tags, so the reader depends entirely on position. SerializeInner
 * walks the inheritance chain from the most general type down: the XUIObject name, the XUIControl
 * child list, the XUIPlaceableControl placement and focus data, then the ValueList text
 * components, six image blocks, value strings, button size, text alignment and caption width
 * factor. DeserializeInner reads the same sequence back into an existing instance, such as one
 * from CreateInstance, so any field added, removed or reordered on one side must be changed the
 * same way on the other. Nested objects go through the base class's SerializeObjectField and
 * DeserializeObjectField helpers, while strings, numbers and booleans are written directly.
 */
using System; 
using Microsoft.Xna.Framework; 
using System.Collections.Generic; 
using Tomahawk.Serialization.SerialBoost.IO; 
using Tomahawk.Serialization.SerialBoost; 
using RotoGame.Logic.RotoEditor.UI.Controls; 
using Tomahawk.Runtime.Logic.UI; 
using Tomahawk.Runtime.Logic.UI.Components; 
using RotoGame.Logic.UI.Controls; 

namespace BoostSerializers
{
   /// <summary>
   /// Serializer for the TimeList control type; it declares no fields of its own, so each call
   /// works only on the object and stream passed in.
   /// </summary>
   public class RotoGame_Logic_RotoEditor_UI_Controls_TimeList : BoostSerializer
   {
      public override string TypeName
      {
         get
         {
            // Namespace-qualified name of the control type this serializer reads and writes,
            // paired with the bare class name returned by ShortTypeName.
            return "RotoGame.Logic.RotoEditor.UI.Controls.TimeList";
         }
      }

      public override string ShortTypeName
      {
         get
         {
            return "TimeList";
         }
      }

      public override object CreateInstance()
      {
         // Returns a fresh TimeList whose fields DeserializeInner then overwrites one by one; any
         // member the stream does not cover keeps the value the constructor gave it.
         return new global::RotoGame.Logic.RotoEditor.UI.Controls.TimeList();
      }

      public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
      {
            // Adds no header or wrapper of its own, so the bytes produced are exactly those of
            // SerializeInner.
            SerializeInner(obj2Serialize, writer);
      }
      
      public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
      {
                // The as-cast yields null when the argument is not a TimeList or a subclass of it,
                // and the first member access below then throws NullReferenceException before
                // anything is written.
                global::RotoGame.Logic.RotoEditor.UI.Controls.TimeList obj = (obj2Serialize as global::RotoGame.Logic.RotoEditor.UI.Controls.TimeList);
              
        // A null name is written as an empty string, so after a round trip a null UIName comes
        // back as "" and the two states cannot be told apart.
        writer.Write((((global::Tomahawk.Runtime.Logic.UI.XUIObject)(obj)).UIName) != null ? ((global::Tomahawk.Runtime.Logic.UI.XUIObject)(obj)).UIName : "");
        
          // Presence flag, true whenever ChildControls exists even if it is empty, so the reader
          // can restore null and an empty list as different states.
          writer.Write(!((((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls) == null));
          
              if ((((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls) != null)
			  {
			  	 // The count goes before the items so the reader knows how many child records
			  	 // follow. ChildControls is cast to List<XUIControl> for Count and iteration, and
			  	 // an object of any other type would make that cast throw.
			  	 writer.Write(((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Logic.UI.XUIControl>)(((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls)).Count);
			  	 
				 foreach(global::Tomahawk.Runtime.Logic.UI.XUIControl _c in ((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Logic.UI.XUIControl>)(((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls)))
				 {
				 	 // Children are written through the base object-field helper in list order;
				 	 // DeserializeInner appends them in the same order, so the order of the list
				 	 // survives the round trip.
				 	 base.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIControl>(writer, _c);
				 }
				  
				 
			  }
			  
			  // Position and the other nested objects below go to the base helper rather than
			  // being expanded inline, so their byte layout is whatever that helper uses for each
			  // type.
			  base.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer,((global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl)(obj)).Position);
						  
        
        // EffectChannel gets the same null-to-empty-string substitution as UIName.
        writer.Write((((global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl)(obj)).EffectChannel) != null ? ((global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl)(obj)).EffectChannel : "");
			  
			  // FocusReferences is written as a single FocusReference object through the base
			  // helper, not as a list with a count.
			  base.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(writer,((global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl)(obj)).FocusReferences);
			  
			  writer.Write(((global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl)(obj)).CanHaveFocus);
			  
			  // TextComponent is written before ValueTextComponent; swapping these two writes
			  // without swapping the reads would load each into the other's field.
			  base.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.Components.TextComponent>(writer,((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).TextComponent);
			  
			  base.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.Components.TextComponent>(writer,((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ValueTextComponent);
				  
			
        // First of six image blocks, in the order left unselected, left selected, left pressed,
        // right unselected, right selected, right pressed. Each block holds three strings (texture
        // asset, effect channel, resource pool, with nulls written as ""), four rectangle ints,
        // the rectangle's Location X and Y, and Alpha.
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.textureAsset) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.textureAsset : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.effectChannel) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.effectChannel : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.ResourcePool) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.ResourcePool : "");
                
          // The rectangle goes out as X, Y, Width and Height. For a source rectangle of (10, 20,
          // 64, 32) the ints written are 10, 20, 64, 32, followed by 10, 20 again from Location.
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.SourceRectangle.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.SourceRectangle.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.SourceRectangle.Width);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.SourceRectangle.Height);
              
          
          // Location is the rectangle's X and Y as a Point, so this pair repeats the first two
          // ints. The reader assigns Location last, so these two values are the ones that end up
          // in X and Y.
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.SourceRectangle.Location.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.SourceRectangle.Location.Y);
              
          
          // Alpha is read back with ReadByte, so it must take exactly one byte here for every
          // field after it to line up.
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected.Alpha);
              
          
          
        
        // Left selected image, with the same block layout as the left unselected one above.
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.textureAsset) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.textureAsset : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.effectChannel) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.effectChannel : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.ResourcePool) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.ResourcePool : "");
                
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.SourceRectangle.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.SourceRectangle.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.SourceRectangle.Width);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.SourceRectangle.Height);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.SourceRectangle.Location.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.SourceRectangle.Location.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected.Alpha);
              
          
          
        
        // Left pressed image, the last of the three left-hand blocks.
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.textureAsset) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.textureAsset : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.effectChannel) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.effectChannel : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.ResourcePool) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.ResourcePool : "");
                
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.SourceRectangle.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.SourceRectangle.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.SourceRectangle.Width);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.SourceRectangle.Height);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.SourceRectangle.Location.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.SourceRectangle.Location.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed.Alpha);
              
          
          
        
        // Right unselected image; the three right-hand blocks follow the left-hand ones and repeat
        // their layout exactly.
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.textureAsset) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.textureAsset : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.effectChannel) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.effectChannel : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.ResourcePool) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.ResourcePool : "");
                
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.SourceRectangle.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.SourceRectangle.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.SourceRectangle.Width);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.SourceRectangle.Height);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.SourceRectangle.Location.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.SourceRectangle.Location.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected.Alpha);
              
          
          
        
        // Right selected image block.
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.textureAsset) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.textureAsset : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.effectChannel) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.effectChannel : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.ResourcePool) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.ResourcePool : "");
                
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.SourceRectangle.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.SourceRectangle.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.SourceRectangle.Width);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.SourceRectangle.Height);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.SourceRectangle.Location.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.SourceRectangle.Location.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected.Alpha);
              
          
          
        
        // Right pressed image, the last image block before the value list.
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.textureAsset) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.textureAsset : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.effectChannel) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.effectChannel : "");
                
          
        writer.Write((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.ResourcePool) != null ? ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.ResourcePool : "");
                
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.SourceRectangle.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.SourceRectangle.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.SourceRectangle.Width);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.SourceRectangle.Height);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.SourceRectangle.Location.X);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.SourceRectangle.Location.Y);
              
          
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed.Alpha);
              
          
          // Values uses the same presence-flag scheme as ChildControls: false stands for a null
          // list, and true is followed by a count and the strings.
          writer.Write(!((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).Values) == null));
          
              if ((((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).Values) != null)
			  {
			  	 // Values is cast to List<string> for the count. An empty list writes true and 0,
			  	 // which the reader turns back into an empty list rather than null.
			  	 writer.Write(((global::System.Collections.Generic.List<string>)(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).Values)).Count);
			  	 
				 foreach(string _c in ((global::System.Collections.Generic.List<string>)(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).Values)))
				 {
				 	 // Null entries inside the list are written as "", so they come back as empty
				 	 // strings.
				 	 writer.Write((_c) != null ? _c : "");

				 }
				  
				 
			  }
			  
			  // ButtonSize has the same PositioningInfo type as Position and goes through the same
			  // helper.
			  base.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer,((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ButtonSize);
			  
			
        // TextVAling is read back with ReadInt32, so what is written here must take the four bytes
        // of an int.
        writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).TextVAling);
              
          
          // Last field of the record. It is read back with ReadSingle, so the value written must
          // take the four bytes of a float.
          writer.Write(((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).CaptionWidthFactor);
              
          
          
      }
      
      /// <summary>
      /// Reads the fields in exactly the order SerializeInner writes them and assigns each one into
      /// targetObj, which must already exist; nothing is returned. A stream written with a
      /// different field order makes every later read take the wrong bytes.
      /// </summary>
      public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
      {
         // As in SerializeInner, a target of another type becomes null, and the first assignment
         // throws NullReferenceException.
         global::RotoGame.Logic.RotoEditor.UI.Controls.TimeList obj = (targetObj as global::RotoGame.Logic.RotoEditor.UI.Controls.TimeList);
         	
         ((global::Tomahawk.Runtime.Logic.UI.XUIObject)(obj)).UIName = reader.ReadString();
         	
         	
         // False means ChildControls was null when written, so the else branch sets it to null
         // instead of keeping whatever the constructor created.
         if(reader.ReadBoolean())
   		 {
   		  ((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::Tomahawk.Runtime.Logic.UI.XUIControl>();
   		  // Number of child records that follow, read before the loop so the loop knows when to
   		  // stop.
   		  int _c = reader.ReadInt32();
          
		  // The post-decrement runs the body exactly _c times: a count of 3 iterates while _c is
		  // 3, 2 and 1. A count of 0 or less skips the loop and leaves an empty list.
		  while (_c-- > 0)
          {
             // Each child is appended in stream order, matching the order SerializeInner iterated
             // them.
             global::Tomahawk.Runtime.Logic.UI.XUIControl _CC = base.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIControl>(reader);
             ((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Logic.UI.XUIControl>)((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls).Add(_CC);
          }  
          
   		 }
   		 else
   		 {
		   ((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls = null;
   		 }
   		 
   		 ((global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl)(obj)).Position = base.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
   		   		 
   		 ((global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl)(obj)).EffectChannel = reader.ReadString();
         	
         	((global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl)(obj)).FocusReferences = base.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(reader);
   		   		 
         ((global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl)(obj)).CanHaveFocus = reader.ReadBoolean();
         	
         	((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).TextComponent = base.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.Components.TextComponent>(reader);
   		   		 
         ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ValueTextComponent = base.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.Components.TextComponent>(reader);
   		   		 
         	   		 
// Each image block is rebuilt as a new ImageComponent and assigned whole, replacing any instance
// the constructor set; members the stream does not carry keep ImageComponent's defaults.
global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent v5 = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
         	// The three strings come back exactly as written, so an originally null value is now
         	// "".
         	v5.textureAsset = reader.ReadString();
         	
         	v5.effectChannel = reader.ReadString();
         	
         	v5.ResourcePool = reader.ReadString();
         	
         	// Rectangle is a value type, so it is built in a local and copied into SourceRectangle
         	// only after all its parts are set.
         	global::Microsoft.Xna.Framework.Rectangle v3 = new global::Microsoft.Xna.Framework.Rectangle();
         	v3.X = reader.ReadInt32();
         	
         	v3.Y = reader.ReadInt32();
         	
         	v3.Width = reader.ReadInt32();
         	
         	v3.Height = reader.ReadInt32();
         	
         	// The repeated X and Y pair from the stream becomes a Point.
         	global::Microsoft.Xna.Framework.Point v4 = new global::Microsoft.Xna.Framework.Point();
         	v4.X = reader.ReadInt32();
         	
         	v4.Y = reader.ReadInt32();
         	
         	// Setting Location overwrites the X and Y read just above with the second pair. With a
         	// stream of 10, 20, 64, 32, 10, 20 the result is (10, 20, 64, 32).
         	v3.Location = v4;
         	
         	v5.SourceRectangle = v3;
         	
         	// A single byte closes the block, and the next image block starts right after it.
         	v5.Alpha = reader.ReadByte();
         	
         ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftUnselected = v5;
         	   		 
// Left selected image, read with the same layout as the block above.
global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent v17 = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
         	v17.textureAsset = reader.ReadString();
         	
         	v17.effectChannel = reader.ReadString();
         	
         	v17.ResourcePool = reader.ReadString();
         	
         	global::Microsoft.Xna.Framework.Rectangle v15 = new global::Microsoft.Xna.Framework.Rectangle();
         	v15.X = reader.ReadInt32();
         	
         	v15.Y = reader.ReadInt32();
         	
         	v15.Width = reader.ReadInt32();
         	
         	v15.Height = reader.ReadInt32();
         	
         	global::Microsoft.Xna.Framework.Point v16 = new global::Microsoft.Xna.Framework.Point();
         	v16.X = reader.ReadInt32();
         	
         	v16.Y = reader.ReadInt32();
         	
         	v15.Location = v16;
         	
         	v17.SourceRectangle = v15;
         	
         	v17.Alpha = reader.ReadByte();
         	
         ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftSelected = v17;
         	   		 
// Left pressed image.
global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent v29 = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
         	v29.textureAsset = reader.ReadString();
         	
         	v29.effectChannel = reader.ReadString();
         	
         	v29.ResourcePool = reader.ReadString();
         	
         	global::Microsoft.Xna.Framework.Rectangle v27 = new global::Microsoft.Xna.Framework.Rectangle();
         	v27.X = reader.ReadInt32();
         	
         	v27.Y = reader.ReadInt32();
         	
         	v27.Width = reader.ReadInt32();
         	
         	v27.Height = reader.ReadInt32();
         	
         	global::Microsoft.Xna.Framework.Point v28 = new global::Microsoft.Xna.Framework.Point();
         	v28.X = reader.ReadInt32();
         	
         	v28.Y = reader.ReadInt32();
         	
         	v27.Location = v28;
         	
         	v29.SourceRectangle = v27;
         	
         	v29.Alpha = reader.ReadByte();
         	
         ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgLeftPressed = v29;
         	   		 
// Right unselected image, the first of the right-hand blocks.
global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent v41 = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
         	v41.textureAsset = reader.ReadString();
         	
         	v41.effectChannel = reader.ReadString();
         	
         	v41.ResourcePool = reader.ReadString();
         	
         	global::Microsoft.Xna.Framework.Rectangle v39 = new global::Microsoft.Xna.Framework.Rectangle();
         	v39.X = reader.ReadInt32();
         	
         	v39.Y = reader.ReadInt32();
         	
         	v39.Width = reader.ReadInt32();
         	
         	v39.Height = reader.ReadInt32();
         	
         	global::Microsoft.Xna.Framework.Point v40 = new global::Microsoft.Xna.Framework.Point();
         	v40.X = reader.ReadInt32();
         	
         	v40.Y = reader.ReadInt32();
         	
         	v39.Location = v40;
         	
         	v41.SourceRectangle = v39;
         	
         	v41.Alpha = reader.ReadByte();
         	
         ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightUnselected = v41;
         	   		 
// Right selected image.
global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent v53 = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
         	v53.textureAsset = reader.ReadString();
         	
         	v53.effectChannel = reader.ReadString();
         	
         	v53.ResourcePool = reader.ReadString();
         	
         	global::Microsoft.Xna.Framework.Rectangle v51 = new global::Microsoft.Xna.Framework.Rectangle();
         	v51.X = reader.ReadInt32();
         	
         	v51.Y = reader.ReadInt32();
         	
         	v51.Width = reader.ReadInt32();
         	
         	v51.Height = reader.ReadInt32();
         	
         	global::Microsoft.Xna.Framework.Point v52 = new global::Microsoft.Xna.Framework.Point();
         	v52.X = reader.ReadInt32();
         	
         	v52.Y = reader.ReadInt32();
         	
         	v51.Location = v52;
         	
         	v53.SourceRectangle = v51;
         	
         	v53.Alpha = reader.ReadByte();
         	
         ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightSelected = v53;
         	   		 
// Right pressed image, the last image block before the value list.
global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent v65 = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
         	v65.textureAsset = reader.ReadString();
         	
         	v65.effectChannel = reader.ReadString();
         	
         	v65.ResourcePool = reader.ReadString();
         	
         	global::Microsoft.Xna.Framework.Rectangle v63 = new global::Microsoft.Xna.Framework.Rectangle();
         	v63.X = reader.ReadInt32();
         	
         	v63.Y = reader.ReadInt32();
         	
         	v63.Width = reader.ReadInt32();
         	
         	v63.Height = reader.ReadInt32();
         	
         	global::Microsoft.Xna.Framework.Point v64 = new global::Microsoft.Xna.Framework.Point();
         	v64.X = reader.ReadInt32();
         	
         	v64.Y = reader.ReadInt32();
         	
         	v63.Location = v64;
         	
         	v65.SourceRectangle = v63;
         	
         	v65.Alpha = reader.ReadByte();
         	
         ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ImgRightPressed = v65;
         	   		 
         	   		 
         // Values presence flag, mirroring ChildControls: false restores a null list instead of an
         // empty one.
         if(reader.ReadBoolean())
   		 {
   		  ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).Values = new global::Tomahawk.Serialization.SerialBoost.SerializableList<string>();
   		  // Number of strings that follow; the loop below runs once per string, as in the child
   		  // loop above.
   		  int _c = reader.ReadInt32();
          
		  while (_c-- > 0)
          {
             string _CC;
			 // Entries come back as written, so an entry that was null when saved is restored as
			 // "".
			 _CC = reader.ReadString();
			 
             ((global::System.Collections.Generic.List<string>)((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).Values).Add(_CC);
          }  
          
   		 }
   		 else
   		 {
		   ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).Values = null;
   		 }
   		 
   		 ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).ButtonSize = base.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
   		   		 
   		 ((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).TextVAling = reader.ReadInt32();
         	
         	((global::RotoGame.Logic.UI.Controls.ValueList)(obj)).CaptionWidthFactor = reader.ReadSingle();
         	
         	   		 
         
      }
   }
}
