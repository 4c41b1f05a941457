/*
 * Restores a PauseMenu from a binary stream. CreateInstance makes the object, and DeserializeInner
 * sets its name, child controls (null when the flag is false), canvas layer, timeline and input
 * settings in that order. Serialize passes writing to the inherited SerializeInner, whose field
 * order has to match the reads here exactly.
 */
using RotoGame.Logic.UI;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;


namespace BoostSerializers
{
	public class RotoGame_Logic_UI_PauseMenu : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.UI.PauseMenu"; } }
		public override string ShortTypeName { get { return "PauseMenu"; } }
		public override object CreateInstance()
		{
			return new PauseMenu();
		}

		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
		{
			SerializeInner(obj2Serialize, writer );
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			// A wrong target type makes this null, and the first assignment below then fails.
			PauseMenu pm = (targetObj as PauseMenu);
			int iNumChildButtons;
			XUIControl child;

			pm.UIName = reader.ReadString ();
			if ( reader.ReadBoolean() )
			{
				pm.ChildControls = new SerializableList<XUIControl>();
				iNumChildButtons = reader.ReadInt32();
				// Loops once per stored control. With a count of 1 it reads a single nested
				// control, and with 0 or less it reads nothing.
				while ( iNumChildButtons > 0 )
				{
					child = DeserializeObjectField<XUIControl>( reader );
					( (System.Collections.Generic.List<XUIControl>)( pm.ChildControls ) ).Add(child);

					--iNumChildButtons;
				}
			}
			else
				pm.ChildControls = null;

			pm.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			// The nested timeline is read in full before the input fields, so they start right
			// after its bytes.
			pm.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>( reader );
			// The three input values are gathered in a local and then assigned once.
			XUIScene.HandleInputConfig handleInputConfig = default(XUIScene.HandleInputConfig);
			handleInputConfig.Enabled = reader.ReadBoolean();
			handleInputConfig.Keyboard = reader.ReadBoolean();
			handleInputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32 ();
			pm.InputConfig = handleInputConfig;
		}
	}
}
