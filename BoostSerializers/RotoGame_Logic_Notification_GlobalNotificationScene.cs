using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RotoGame.Logic.Notification;
using Tomahawk.Runtime.Logic.UI;

namespace BoostSerializers
{
    /// <summary>
    /// Has no fields, so it is independent of any particular scene object.
    /// </summary>
    public class RotoGame_Logic_Notification_GlobalNotificationScene : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.Notification.GlobalNotificationScene"; }
        }

        public override string ShortTypeName
        {
            get { return "GlobalNotificationScene"; }
        }

        public override object CreateInstance()
        {
            // Supplies a fresh scene for DeserializeInner to fill.
            return new RotoGame.Logic.Notification.GlobalNotificationScene();
        }

        public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
        {
            SerializeInner( obj2Serialize, writer );
        }

        public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
        {
            RotoGame.Logic.Notification.GlobalNotificationScene theTarget = targetObj as RotoGame.Logic.Notification.GlobalNotificationScene;

            // The scene name is the first value in the stream.
            theTarget.UIName = reader.ReadString();

            bool hasFieldValue;

            // False leaves ChildControls null. True replaces the property with a new list, even
            // when no entries follow.
            hasFieldValue = reader.ReadBoolean();
            if ( hasFieldValue )
            {
                theTarget.ChildControls = new SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();

                int count = reader.ReadInt32();
                // Reads count controls one after another; for example, a stored 4 appends four
                // nested objects in order.
                while ( count > 0 )
                {
                    Tomahawk.Runtime.Logic.UI.XUIControl val = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIControl>( reader );
                    theTarget.ChildControls.Add( val );
                    count--;
                }
            }
            else
            {
                theTarget.ChildControls = null;
            }

            // Stored as a 32-bit integer and cast to the enum without checking its range.
            theTarget.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers) reader.ReadInt32();
            // The timeline is a nested object read through the shared helper.
            theTarget.Timeline = DeserializeObjectField<Timeline>( reader );
            {
                // Struct : HandleInputConfig

                Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig field_Timeline = new Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig();

                // The three input values are read into a local struct and assigned together once
                // all are read.
                field_Timeline.Enabled = reader.ReadBoolean();
                field_Timeline.Keyboard = reader.ReadBoolean();
                field_Timeline.Player = (Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter) reader.ReadInt32();

                theTarget.InputConfig = field_Timeline;
            }
        }
    }
}
