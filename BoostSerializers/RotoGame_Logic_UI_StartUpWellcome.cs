/*
 * Rebuilds a StartUpWellcome UI scene from a binary stream using the Tomahawk SerialBoost
 * framework. CreateInstance makes an empty scene, and DeserializeInner then fills it in a fixed
 * order: name, child controls, canvas layer, timeline, then input settings. That order is the wire
 * format, so whatever writes this type must emit the same fields in the same sequence. Serialize
 * passes straight to the SerializeInner that BoostSerializer supplies, because this class does not
 * override it.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    public class RotoGame_Logic_UI_StartUpWellcome : BoostSerializer
    {
        #region BoostSerializer Members

        public override string TypeName
        {
            get
            {
                return "RotoGame.Logic.UI.StartUpWellcome";
            }
        }

        public override string ShortTypeName
        {
            get
            {
                return "StartUpWellcome";
            }
        }

        public override object CreateInstance()
        {
            return new global::RotoGame.Logic.UI.StartUpWellcome();
        }

        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }

        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            // targetObj must be a StartUpWellcome; otherwise the as-cast yields null and the first
            // assignment below throws a NullReferenceException.
            global::RotoGame.Logic.UI.StartUpWellcome entityToSerialize = targetObj as global::RotoGame.Logic.UI.StartUpWellcome;
            entityToSerialize.UIName = reader.ReadString();
            // A leading Boolean says whether the list exists. False leaves ChildControls null.
            // True is followed by an Int32 count and that many controls; for example, true then 3
            // reads three controls. A count of 0 or below gives an empty list.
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
            // The Int32 is cast directly to the enum with no range check, so an unknown number
            // comes through as an undefined enum value.
            entityToSerialize.CanvasLayer = (global::Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
            entityToSerialize.Timeline = this.DeserializeObjectField<global::Tomahawk.Runtime.Timeline.Timeline>(reader);
            // The three input reads fill a local value that default() has zeroed, which is then
            // assigned to InputConfig in one step.
            global::Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig inputConfig = default(global::Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig);
            inputConfig.Enabled = reader.ReadBoolean();
            inputConfig.Keyboard = reader.ReadBoolean();
            inputConfig.Player = (global::Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter)reader.ReadInt32();
            entityToSerialize.InputConfig = inputConfig;
        }
        #endregion 
    }
}
