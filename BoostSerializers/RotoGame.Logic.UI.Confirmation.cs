/*
 * Reads a Confirmation scene back from the SerialBoost binary stream in a fixed order: name,
 * optional child control list, canvas layer, timeline, then input settings. Serialize forwards to
 * the inherited SerializeInner, and DeserializeInner fills a Confirmation such as one made by
 * CreateInstance.
 */
namespace BoostSerializers
{
    public class RotoGame_Logic_UI_Confirmation : Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.UI.Confirmation"; }
        }

        public override string ShortTypeName
        {
            get { return "Confirmation"; }
        }

        public override object CreateInstance()
        {
            return new RotoGame.Logic.UI.Confirmation();
        }

        public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
            RotoGame.Logic.UI.Confirmation targetObject = targetObj as RotoGame.Logic.UI.Confirmation;
            targetObject.UIName = reader.ReadString();
            // A leading flag separates a null list from a present one; true is followed by an
            // int32 count and that many objects, so an empty list comes back empty rather than
            // null.
            if (reader.ReadBoolean())
            {
                targetObject.ChildControls = new Tomahawk.Serialization.SerialBoost.SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();
                int iCount = reader.ReadInt32();
                while (iCount > 0)
                {
                    Tomahawk.Runtime.Logic.UI.XUIControl var = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIControl>(reader);
                    targetObject.ChildControls.Add(var);
                    iCount--;
                }
            }
            else
            {
                targetObject.ChildControls = null;
            }
            // The canvas layer is stored as an int32 and cast back, so any number read becomes an
            // enum value even when no named member matches it.
            targetObject.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)(reader.ReadInt32());
            targetObject.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>(reader);
            // The three input settings are read into a new object and assigned as one unit; the
            // stream has no presence flag for this config.
            Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig HandleInputConfig = new Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig();
            HandleInputConfig.Enabled = reader.ReadBoolean();
            HandleInputConfig.Keyboard = reader.ReadBoolean();
            HandleInputConfig.Player = (Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter)(reader.ReadInt32());
            targetObject.InputConfig = HandleInputConfig;
        }
    }
}
