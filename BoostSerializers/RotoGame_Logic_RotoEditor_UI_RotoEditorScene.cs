/*
 * Rebuilds a RotoEditorScene from a binary stream, reading the XUIObject name, the flagged and
 * counted child list, and then the XUIScene canvas layer, timeline and input configuration, in
 * that fixed order. Serialize hands off to the inherited SerializeInner, so the writer side must
 * produce fields in this same sequence for the reads to line up.
 */
using Microsoft.Xna.Framework; 
using System.Collections.Generic; 
using Tomahawk.Serialization.SerialBoost.IO; 
using Tomahawk.Serialization.SerialBoost; 
using RotoGame.Logic.RotoEditor.UI; 
using Tomahawk.Runtime.Logic.UI; 
using Tomahawk.Runtime.Timeline; 

namespace BoostSerializers
{
   public class RotoGame_Logic_RotoEditor_UI_RotoEditorScene : BoostSerializer
   {
      public override string TypeName
      {
         get
         {
            return "RotoGame.Logic.RotoEditor.UI.RotoEditorScene";
         }
      }

      public override string ShortTypeName
      {
         get
         {
            return "RotoEditorScene";
         }
      }

      public override object CreateInstance()
      {
         // New empty scene that DeserializeInner populates field by field.
         return new global::RotoGame.Logic.RotoEditor.UI.RotoEditorScene();
      }

      public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
      {
            SerializeInner(obj2Serialize, writer);
      }
      
      /// <summary>
      /// Assigns into an existing scene; a target that is not a RotoEditorScene becomes null, and
      /// the first assignment throws NullReferenceException.
      /// </summary>
      public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
      {
         global::RotoGame.Logic.RotoEditor.UI.RotoEditorScene obj = (targetObj as global::RotoGame.Logic.RotoEditor.UI.RotoEditorScene);
         	
         ((global::Tomahawk.Runtime.Logic.UI.XUIObject)(obj)).UIName = reader.ReadString();
         	
         	
         // The presence flag separates a null child list from an empty one; a count of 0 yields an
         // empty list, and false yields null.
         if(reader.ReadBoolean())
   		 {
   		  ((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::Tomahawk.Runtime.Logic.UI.XUIControl>();
   		  int _c = reader.ReadInt32();
          
		  while (_c-- > 0)
          {
             // Children are read through the base object-field helper and kept in stream order.
             global::Tomahawk.Runtime.Logic.UI.XUIControl _CC = base.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIControl>(reader);
             ((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Logic.UI.XUIControl>)((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls).Add(_CC);
          }  
          
   		 }
   		 else
   		 {
		   ((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls = null;
   		 }
   		 
   		 ((global::Tomahawk.Runtime.Logic.UI.XUIScene)(obj)).CanvasLayer = (global::Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
         	
         	((global::Tomahawk.Runtime.Logic.UI.XUIScene)(obj)).Timeline = base.DeserializeObjectField<global::Tomahawk.Runtime.Timeline.Timeline>(reader);
   		   		 
// The input configuration is built in a local and assigned as a whole after its two booleans and
// its player filter are read.
global::Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig v3 = new global::Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig();
         	v3.Enabled = reader.ReadBoolean();
         	
         	v3.Keyboard = reader.ReadBoolean();
         	
         	// The filter arrives as an Int32 and is cast to the enum as is.
         	v3.Player = (global::Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter)reader.ReadInt32();
         	
         ((global::Tomahawk.Runtime.Logic.UI.XUIScene)(obj)).InputConfig = v3;
         	   		 
         	   		 
         	   		 
         
      }
   }
}
