/*
 * Restores an OptionsMenu from a binary stream by reading, one after another, its name, an
 * optional counted list of child controls, the canvas layer, the timeline and the enabled,
 * keyboard and player input settings. CreateInstance provides the object to fill. Serialize
 * delegates to the inherited SerializeInner, which must write in this same order.
 */
using RotoGame.Logic.UI;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;


namespace BoostSerializers
{
	public class RotoGame_Logic_UI_OptionsMenu : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.UI.OptionsMenu"; } }
		public override string ShortTypeName { get { return "OptionsMenu"; } }
		public override object CreateInstance()
		{
			return new OptionsMenu();
		}

		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
		{
			SerializeInner(obj2Serialize, writer );
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			OptionsMenu om = (targetObj as OptionsMenu);
			int iNumChildButtons;
			XUIControl child;

			om.UIName = reader.ReadString ();
			// A false flag means no count or items follow, and the property is set to null.
			if ( reader.ReadBoolean() )
			{
				om.ChildControls = new SerializableList<XUIControl>();
				iNumChildButtons = reader.ReadInt32();
				// Zero or a negative count skips the loop and leaves an empty list. A count of 5
				// reads five nested controls.
				while ( iNumChildButtons > 0 )
				{
					child = DeserializeObjectField<XUIControl>( reader );
					( (System.Collections.Generic.List<XUIControl>)( om.ChildControls ) ).Add(child);

					--iNumChildButtons;
				}
			}
			else
				om.ChildControls = null;

			// The layer int is cast straight to the enum, so unknown numbers pass through
			// unchanged.
			om.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			om.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>( reader );
			// The local starts from default, so every field it carries comes from the three reads
			// below.
			XUIScene.HandleInputConfig handleInputConfig = default(XUIScene.HandleInputConfig);
			handleInputConfig.Enabled = reader.ReadBoolean();
			handleInputConfig.Keyboard = reader.ReadBoolean();
			handleInputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32 ();
			om.InputConfig = handleInputConfig;
		}
	}
}
