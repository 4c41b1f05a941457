/*
 * Restores a StartUpSaveFeature from a binary stream. DeserializeInner fills an instance from
 * CreateInstance by reading its name, its optional child controls, its canvas layer, its timeline
 * and its input configuration in that order. Serialize passes writing to the inherited
 * SerializeInner, and the two sides must keep the same field sequence, because each read starts
 * where the previous one stopped.
 */
using RotoGame.Logic.UI;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;


namespace BoostSerializers
{
	public class RotoGame_Logic_UI_StartUpSaveFeature : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.UI.StartUpSaveFeature"; } }
		public override string ShortTypeName { get { return "StartUpSaveFeature"; } }
		public override object CreateInstance()
		{
			return new StartUpSaveFeature();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			StartUpSaveFeature saveFeature = (targetObj as StartUpSaveFeature);
			int iNumChildButtons;
			XUIControl child;

			saveFeature.UIName = reader.ReadString ();
			// A false flag gives a null ChildControls and skips both the count and the items.
			if ( reader.ReadBoolean() )
			{
				saveFeature.ChildControls = new SerializableList<XUIControl>();
				iNumChildButtons = reader.ReadInt32();
				// Reads the stored number of children. A value of 2 means two nested controls
				// follow, and 0 or less means none, which leaves an empty list.
				while ( iNumChildButtons > 0 )
				{
					child = DeserializeObjectField<XUIControl>( reader );
					( (System.Collections.Generic.List<XUIControl>)( saveFeature.ChildControls ) ).Add(child);

					--iNumChildButtons;
				}
			}
			else
				saveFeature.ChildControls = null;

			// The canvas layer is a plain int cast to the enum, read before the nested timeline.
			saveFeature.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			saveFeature.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>( reader );
			// The configuration starts from default and is filled by the three reads before it is
			// assigned as a whole.
			XUIScene.HandleInputConfig handleInputConfig = default(XUIScene.HandleInputConfig);
			handleInputConfig.Enabled = reader.ReadBoolean();
			handleInputConfig.Keyboard = reader.ReadBoolean();
			handleInputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32 ();
			saveFeature.InputConfig = handleInputConfig;
		}
	}
}
