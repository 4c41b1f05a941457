/*
 * Restores a MainMenu from a binary stream. Reading follows one fixed sequence: the name string, a
 * presence flag with a counted list of child controls, the canvas layer as an int, a nested
 * timeline object and three input fields. Serialize uses the inherited SerializeInner, whose
 * output must line up with this sequence.
 */
using RotoGame.Logic.UI;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;


namespace BoostSerializers
{
	public class RotoGame_Logic_UI_MainMenu : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.UI.MainMenu"; } }
		public override string ShortTypeName { get { return "MainMenu"; } }
		public override object CreateInstance()
		{
			return new MainMenu();
		}

		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
		{
			SerializeInner(obj2Serialize, writer );
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			MainMenu mm = (targetObj as MainMenu);
			int iNumChildButtons;
			XUIControl child;

			mm.UIName = reader.ReadString ();
			// When this flag is false, no count follows and ChildControls is set to null.
			if ( reader.ReadBoolean() )
			{
				mm.ChildControls = new SerializableList<XUIControl>();
				iNumChildButtons = reader.ReadInt32();
				// Each pass reads one nested control and lowers the count. Starting from 2, it
				// reads two controls and stops at 0. A non-positive count leaves the new list
				// empty.
				while ( iNumChildButtons > 0 )
				{
					child = DeserializeObjectField<XUIControl>( reader );
					( (System.Collections.Generic.List<XUIControl>)( mm.ChildControls ) ).Add(child);

					--iNumChildButtons;
				}
			}
			else
				mm.ChildControls = null;

			mm.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			// The timeline is read only after the canvas layer int, so moving either read shifts
			// every field after it.
			mm.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>( reader );
			XUIScene.HandleInputConfig handleInputConfig = default(XUIScene.HandleInputConfig);
			handleInputConfig.Enabled = reader.ReadBoolean();
			handleInputConfig.Keyboard = reader.ReadBoolean();
			// The player filter int is cast without a range check.
			handleInputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32 ();
			mm.InputConfig = handleInputConfig;
		}
	}
}
