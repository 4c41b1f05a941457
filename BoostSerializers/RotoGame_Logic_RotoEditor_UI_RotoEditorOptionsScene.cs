/*
 * Rebuilds a RotoEditorOptionsScene from a binary stream by reading fields in a fixed order with
 * no tags: the XUIObject name, the XUIControl child list behind a presence flag and a count, then
 * the XUIScene canvas layer, timeline and input configuration. Serialize passes straight to the
 * inherited SerializeInner, and whatever that writes must match the read order in
 * DeserializeInner.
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
   public class RotoGame_Logic_RotoEditor_UI_RotoEditorOptionsScene : BoostSerializer
   {
      public override string TypeName
      {
         get
         {
            return "RotoGame.Logic.RotoEditor.UI.RotoEditorOptionsScene";
         }
      }

      public override string ShortTypeName
      {
         get
         {
            return "RotoEditorOptionsScene";
         }
      }

      public override object CreateInstance()
      {
         // Returns a fresh scene for DeserializeInner to fill; members not read from the stream
         // keep their constructor values.
         return new global::RotoGame.Logic.RotoEditor.UI.RotoEditorOptionsScene();
      }

      public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
      {
            SerializeInner(obj2Serialize, writer);
      }
      
      /// <summary>
      /// Fills an existing scene in stream order. CanvasLayer is read as an Int32 and cast to its
      /// enum without a range check, so any integer is accepted.
      /// </summary>
      public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
      {
         global::RotoGame.Logic.RotoEditor.UI.RotoEditorOptionsScene obj = (targetObj as global::RotoGame.Logic.RotoEditor.UI.RotoEditorOptionsScene);
         	
         ((global::Tomahawk.Runtime.Logic.UI.XUIObject)(obj)).UIName = reader.ReadString();
         	
         	
         // A false flag leaves ChildControls null; true is followed by a count and that many child
         // records, appended in order.
         if(reader.ReadBoolean())
   		 {
   		  ((global::Tomahawk.Runtime.Logic.UI.XUIControl)(obj)).ChildControls = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::Tomahawk.Runtime.Logic.UI.XUIControl>();
   		  int _c = reader.ReadInt32();
          
		  while (_c-- > 0)
          {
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
   		   		 
// Input settings come back as a new HandleInputConfig, assigned whole once Enabled, Keyboard and
// the player filter have been read in that order.
global::Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig v3 = new global::Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig();
         	v3.Enabled = reader.ReadBoolean();
         	
         	v3.Keyboard = reader.ReadBoolean();
         	
         	// The player filter is stored as an Int32 and cast to PlayerInputFilter.
         	v3.Player = (global::Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter)reader.ReadInt32();
         	
         ((global::Tomahawk.Runtime.Logic.UI.XUIScene)(obj)).InputConfig = v3;
         	   		 
         	   		 
         	   		 
         
      }
   }
}
