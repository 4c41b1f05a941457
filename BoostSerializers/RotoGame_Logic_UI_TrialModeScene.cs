/*
 * Reads a TrialModeScene back from a SerialBoost binary stream, using the same field layout as the
 * other XUI scene serializers. CreateInstance supplies a blank scene, and DeserializeInner fills
 * UIName, ChildControls, CanvasLayer, Timeline and InputConfig in that exact order. Changing the
 * order or width of any read would shift every later field. Serialize hands off to the
 * SerializeInner inherited from BoostSerializer.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_UI_TrialModeScene : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Logic.UI.TrialModeScene";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "TrialModeScene";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Logic.UI.TrialModeScene();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            // The as-cast gives null when targetObj is not a TrialModeScene, and the UIName
            // assignment would then throw.
            global::RotoGame.Logic.UI.TrialModeScene entityToSerialize = targetObj as global::RotoGame.Logic.UI.TrialModeScene;
            entityToSerialize.UIName = reader.ReadString();
            // The presence flag separates a null list from an empty one. For example, the bytes
            // true,0 produce an empty list, while false produces null and is not followed by a
            // count.
            if (reader.ReadBoolean())
            {
                entityToSerialize.ChildControls = new SerializableList<global::Tomahawk.Runtime.Logic.UI.XUIControl>();
                int num = reader.ReadInt32();
                while (num > 0)
                {
                    // Each child is read through DeserializeObjectField, so the stream holds
                    // whatever per-object encoding that base method expects for every XUIControl.
                    global::Tomahawk.Runtime.Logic.UI.XUIControl item = this.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIControl>(reader);
                    entityToSerialize.ChildControls.Add(item);
                    num--;
                }
            }
            else
            {
                entityToSerialize.ChildControls = null;
            }
            entityToSerialize.CanvasLayer = (global::Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
            entityToSerialize.Timeline = this.DeserializeObjectField<global::Tomahawk.Runtime.Timeline.Timeline>(reader);
            // The input settings go into a zeroed local, which is filled as Enabled, Keyboard,
            // then the Int32 player filter, and then stored whole.
            global::Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig inputConfig = default(global::Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig);
            inputConfig.Enabled = reader.ReadBoolean();
            inputConfig.Keyboard = reader.ReadBoolean();
            inputConfig.Player = (global::Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter)reader.ReadInt32();
            entityToSerialize.InputConfig = inputConfig;
        }
        #endregion 
    }
}
