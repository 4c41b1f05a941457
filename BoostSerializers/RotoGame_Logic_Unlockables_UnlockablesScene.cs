/*
 * Rebuilds an UnlockablesScene from a SerialBoost binary stream, using the same field sequence as
 * the other XUI scenes: UIName, optional ChildControls list, CanvasLayer, Timeline, and input
 * settings. CreateInstance provides the blank scene, and DeserializeInner fills it. Serialize
 * forwards to the SerializeInner inherited from BoostSerializer, since this class defines no
 * writer of its own.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_Unlockables_UnlockablesScene : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Logic.Unlockables.UnlockablesScene";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "UnlockablesScene";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Logic.Unlockables.UnlockablesScene();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            // The as-cast returns null for any object that is not an UnlockablesScene, and the
            // assignment below then throws.
            global::RotoGame.Logic.Unlockables.UnlockablesScene entityToSerialize = targetObj as global::RotoGame.Logic.Unlockables.UnlockablesScene;
            entityToSerialize.UIName = reader.ReadString();
            // False means ChildControls stays null and no count is read. True means an Int32 count
            // follows; for example, true,1 reads one XUIControl through DeserializeObjectField.
            if (reader.ReadBoolean())
            {
                entityToSerialize.ChildControls = new SerializableList<global::Tomahawk.Runtime.Logic.UI.XUIControl>();
                int num = reader.ReadInt32();
                while (num > 0)
                {
                    global::Tomahawk.Runtime.Logic.UI.XUIControl item = this.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIControl>(reader);
                    entityToSerialize.ChildControls.Add(item);
                    num--;
                }
            }
            else
            {
                entityToSerialize.ChildControls = null;
            }
            // CanvasLayer is a plain Int32 cast to the enum; any value, including ones with no
            // named member, is accepted.
            entityToSerialize.CanvasLayer = (global::Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
            // Timeline is read as a nested object field, so its own serializer consumes the bytes
            // before the input settings are reached.
            entityToSerialize.Timeline = this.DeserializeObjectField<global::Tomahawk.Runtime.Timeline.Timeline>(reader);
            // A zeroed local is filled field by field and then assigned to InputConfig whole, so
            // the three input reads must stay in this order.
            global::Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig inputConfig = default(global::Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig);
            inputConfig.Enabled = reader.ReadBoolean();
            inputConfig.Keyboard = reader.ReadBoolean();
            inputConfig.Player = (global::Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter)reader.ReadInt32();
            entityToSerialize.InputConfig = inputConfig;
        }
        #endregion 
    }
}
