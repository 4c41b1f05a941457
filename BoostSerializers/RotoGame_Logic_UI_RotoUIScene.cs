/*
 * Restores a RotoUIScene from a binary stream. CreateInstance gives the empty scene, and
 * DeserializeInner reads, in order, its name, an optional counted list of child controls, the
 * canvas layer, the timeline and three input settings. Serialize delegates to the inherited
 * SerializeInner, which has to produce bytes in exactly this order for the reads to line up.
 */
using RotoGame.Logic.UI;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;


namespace BoostSerializers
{
	public class RotoGame_Logic_UI_RotoUIScene : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.UI.RotoUIScene"; } }
		public override string ShortTypeName { get { return "RotoUIScene"; } }
		public override object CreateInstance()
		{
			return new RotoUIScene();
		}

		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
		{
			SerializeInner(obj2Serialize, writer );
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			// With the as cast, any other target type becomes null and causes an exception on the
			// next statement.
			RotoUIScene rotoUIScene = (targetObj as RotoUIScene);
			int iNumChildButtons;
			XUIControl child;

			rotoUIScene.UIName = reader.ReadString ();
			// When the flag is true, a count and that many controls follow. When it is false,
			// ChildControls ends up null.
			if ( reader.ReadBoolean() )
			{
				rotoUIScene.ChildControls = new SerializableList<XUIControl>();
				iNumChildButtons = reader.ReadInt32();
				// Decrements once per appended control. For a count of 3 the loop runs with 3, 2
				// and 1, then exits at 0.
				while ( iNumChildButtons > 0 )
				{
					child = DeserializeObjectField<XUIControl>( reader );
					( (System.Collections.Generic.List<XUIControl>)( rotoUIScene.ChildControls ) ).Add(child);

					--iNumChildButtons;
				}
			}
			else
				rotoUIScene.ChildControls = null;

			rotoUIScene.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			rotoUIScene.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>( reader );
			XUIScene.HandleInputConfig handleInputConfig = default(XUIScene.HandleInputConfig);
			handleInputConfig.Enabled = reader.ReadBoolean();
			handleInputConfig.Keyboard = reader.ReadBoolean();
			// The player filter is cast from an int without checking it against the defined
			// values.
			handleInputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32 ();
			rotoUIScene.InputConfig = handleInputConfig;
		}
	}
}
