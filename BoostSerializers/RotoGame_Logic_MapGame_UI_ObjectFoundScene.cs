/*
 * Defines how an ObjectFoundScene is written to and read from a SerialBoost binary stream. The
 * type is identified by its full and short names, and CreateInstance supplies a blank object.
 * DeserializeInner then fills that object by reading fields in a fixed order: the UI name, an
 * optional list of child controls, the canvas layer, the timeline and the input settings. Writing
 * is handed to the inherited SerializeInner. The reads here assume the stream holds the fields in
 * exactly this order, and any reordering shifts every later field.
 */
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Timeline;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RotoGame.Logic.MapGame.UI;
using Tomahawk.Runtime.Logic.UI;

namespace BoostSerializers
{
    /// <summary>
    /// Has no fields of its own, so one instance can serve any number of objects.
    /// </summary>
    public class RotoGame_Logic_MapGame_UI_ObjectFoundScene : BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.MapGame.UI.ObjectFoundScene"; }
        }

        public override string ShortTypeName
        {
            get { return "ObjectFoundScene"; }
        }

        /// <summary>
        /// Returns an empty scene; DeserializeInner expects a target of this exact type to fill.
        /// </summary>
        public override object CreateInstance()
        {
            return new RotoGame.Logic.MapGame.UI.ObjectFoundScene();
        }

        /// <summary>
        /// Adds no header or type tag at this level; the whole body comes from SerializeInner.
        /// </summary>
        public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
        {
            SerializeInner( obj2Serialize, writer );
        }

        public override void DeserializeInner( EndianBinaryReader reader, object targetObj )
        {
            RotoGame.Logic.MapGame.UI.ObjectFoundScene theTarget = targetObj as RotoGame.Logic.MapGame.UI.ObjectFoundScene;

            // The name is read first, and every later read starts where this string ends.
            theTarget.UIName = reader.ReadString();

            bool hasFieldValue;

            // The flag keeps null and empty apart: false leaves ChildControls null, while true
            // builds a list even when the count is zero.
            hasFieldValue = reader.ReadBoolean();
            if ( hasFieldValue )
            {
                theTarget.ChildControls = new SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();

                int count = reader.ReadInt32();
                // Reads exactly count nested controls in stream order, so a count of 3 adds three.
                // A count of zero or less adds none.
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

            // The layer is stored as a 32-bit integer and cast straight to the enum, with no range
            // check here.
            theTarget.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers) reader.ReadInt32();
            theTarget.Timeline = DeserializeObjectField<Timeline>( reader );
            {
                // Struct : HandleInputConfig

                Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig field_Timeline = new Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig();

                // The input settings are read as three plain values into a local struct and
                // assigned in one step.
                field_Timeline.Enabled = reader.ReadBoolean();
                field_Timeline.Keyboard = reader.ReadBoolean();
                field_Timeline.Player = (Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter) reader.ReadInt32();

                theTarget.InputConfig = field_Timeline;
            }
        }
    }
}
