/*
 * Restores an IngameHelpScene from a binary stream: its UI name, optional child-control list,
 * canvas layer, timeline and input settings, then the previous and next help-scene links with
 * their icon textures and positions, and a demo-mode flag. Serialize passes the object to
 * SerializeInner as inherited from BoostSerializer, so the write order there must match this read
 * order field for field.
 */
using RotoGame.Logic.Help;
using Tomahawk.Runtime.Canvas;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_Help_IngameHelpScene : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.Help.IngameHelpScene"; }
        }

        public override string ShortTypeName
        {
            get { return "IngameHelpScene"; }
        }

        public override object CreateInstance()
        {
            return new IngameHelpScene();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            IngameHelpScene scene = targetObj as IngameHelpScene;
            scene.UIName = reader.ReadString();
            // A false flag restores ChildControls as null; true is followed by an Int32 count and
            // that many controls, each read through DeserializeObjectField.
            if (reader.ReadBoolean())
            {
                scene.ChildControls = new SerializableList<XUIControl>();
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    scene.ChildControls.Add(DeserializeObjectField<XUIControl>(reader));
                }
            }
            else
            {
                scene.ChildControls = null;
            }
            // The canvas layer and the player filter are stored as Int32 values and cast back to
            // their enum types, so renumbering either enum changes how existing data loads.
            scene.CanvasLayer = (CanvasManager.CanvasLayers)reader.ReadInt32();
            scene.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>(reader);

            // The three input fields are read in order into a local and then assigned to
            // InputConfig in one step.
            XUIScene.HandleInputConfig inputConfig = default(XUIScene.HandleInputConfig);
            inputConfig.Enabled = reader.ReadBoolean();
            inputConfig.Keyboard = reader.ReadBoolean();
            inputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32();
            scene.InputConfig = inputConfig;

            scene.PrevHelpScene = reader.ReadString();
            scene.NextHelpScene = reader.ReadString();
            scene.PrevIconTexture = reader.ReadString();
            scene.PrevIconPosition = DeserializeObjectField<XUIPlaceableControl.PositioningInfo>(reader);
            scene.NextIconTexture = reader.ReadString();
            scene.NextIconPosition = DeserializeObjectField<XUIPlaceableControl.PositioningInfo>(reader);
            scene.LastOnDemoMode = reader.ReadBoolean();
        }
    }
}
