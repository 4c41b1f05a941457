/*
 * Restores a MapDebugMenuScene from a binary stream. DeserializeInner fills an instance from
 * CreateInstance in strict order: the name, optional child controls, the canvas layer, the
 * timeline and the input configuration. Serialize hands off to the inherited SerializeInner, and
 * the bytes it writes must follow the same order.
 */
using RotoGame.Logic.UI;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;


namespace BoostSerializers
{
	public class RotoGame_Logic_UI_MapDebugMenuScene : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.UI.MapDebugMenuScene"; } }
		public override string ShortTypeName { get { return "MapDebugMenuScene"; } }
		public override object CreateInstance()
		{
			return new MapDebugMenuScene();
		}

		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
		{
			SerializeInner(obj2Serialize, writer );
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			// If the target is not a MapDebugMenuScene, the as cast yields null and the next line
			// throws.
			MapDebugMenuScene mds = ( targetObj as MapDebugMenuScene );
			int iNumChildButtons;
			XUIControl child;

			mds.UIName = reader.ReadString ();
			// A leading boolean tells a missing list apart from a present one, which may be empty.
			// Missing leaves the property null.
			if ( reader.ReadBoolean() )
			{
				mds.ChildControls = new SerializableList<XUIControl>();
				iNumChildButtons = reader.ReadInt32();
				// Counts down from the stored length and appends one control per pass, so a length
				// of 4 gives four entries in stream order.
				while ( iNumChildButtons > 0 )
				{
					child = DeserializeObjectField<XUIControl>( reader );
					( (System.Collections.Generic.List<XUIControl>)( mds.ChildControls ) ).Add(child);

					--iNumChildButtons;
				}
			}
			else
				mds.ChildControls = null;

			mds.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			mds.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>( reader );
			// The configuration is built fully in a local before one assignment to the property.
			XUIScene.HandleInputConfig handleInputConfig = default(XUIScene.HandleInputConfig);
			handleInputConfig.Enabled = reader.ReadBoolean();
			handleInputConfig.Keyboard = reader.ReadBoolean();
			handleInputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32 ();
			mds.InputConfig = handleInputConfig;
		}
	}
}
