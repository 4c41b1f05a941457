/*
 * Rebuilds a HintScene from a binary stream. CreateInstance supplies the empty object and
 * DeserializeInner fills it by reading, in a fixed order, the name, an optional list of child
 * controls, the canvas layer, the timeline, three input settings and then an optional list of hint
 * deactivation events. Serialize passes writing to the inherited SerializeInner, so the order used
 * there must match this read order field for field.
 */
using RotoGame.Logic.UI;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;


namespace BoostSerializers
{
	public class RotoGame_Logic_UI_HintScene : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.UI.HintScene"; } }
		public override string ShortTypeName { get { return "HintScene"; } }
		public override object CreateInstance()
		{
			return new HintScene();
		}

		public override void Serialize( object obj2Serialize, EndianBinaryWriter writer )
		{
			SerializeInner(obj2Serialize, writer );
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			// With the as cast, a target of another type gives null, and the first property
			// assignment then throws.
			HintScene hs = (targetObj as HintScene);
			int iNumChildButtons;
			XUIControl child;

			hs.UIName = reader.ReadString ();
			// A false flag marks an absent list, so the property becomes null rather than an empty
			// list.
			if ( reader.ReadBoolean() )
			{
				hs.ChildControls = new SerializableList<XUIControl>();
				iNumChildButtons = reader.ReadInt32();
				// Reads exactly the stored count of controls in order: a count of 3 reads three,
				// while 0 or a negative count reads none and leaves an empty, non-null list.
				while ( iNumChildButtons > 0 )
				{
					child = DeserializeObjectField<XUIControl>( reader );
					( (System.Collections.Generic.List<XUIControl>)( hs.ChildControls ) ).Add(child);

					--iNumChildButtons;
				}
			}
			else
				hs.ChildControls = null;

			hs.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			hs.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>( reader );
			// The three settings are filled in a local and then assigned once, so the setter
			// receives them together.
			XUIScene.HandleInputConfig handleInputConfig = default(XUIScene.HandleInputConfig);
			handleInputConfig.Enabled = reader.ReadBoolean();
			handleInputConfig.Keyboard = reader.ReadBoolean();
			handleInputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32 ();
			hs.InputConfig = handleInputConfig;
			
			// Uses the same flag, count and items layout as the child controls, and reuses the
			// count variable.
			if ( reader.ReadBoolean() )
			{
				hs.HintDeactEvents = new SerializableList<HintDeactEvent>();
				iNumChildButtons = reader.ReadInt32();
				while ( iNumChildButtons > 0 )
				{
					HintDeactEvent deacteven = DeserializeObjectField<HintDeactEvent>( reader );
					((System.Collections.Generic.List<HintDeactEvent>)(hs.HintDeactEvents)).Add(deacteven);

					--iNumChildButtons;
				}
			}
			else
				hs.HintDeactEvents = null;
		}
	}
}
