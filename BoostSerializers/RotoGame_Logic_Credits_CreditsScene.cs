/*
 * Loads a CreditsScene by reading, in order: UIName, an optional list of child controls, the
 * canvas layer, a Timeline object, three input settings and SequenceArchetype. This class
 * overrides only the reading side. Serialize forwards to the SerializeInner it takes from
 * BoostSerializer, so the data read here must come in exactly this sequence.
 */
using RotoGame.Logic.Credits;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_Credits_CreditsScene : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.Credits.CreditsScene"; } }
		public override string ShortTypeName { get { return "CreditsScene"; } }

		public override object CreateInstance()
		{
			return new CreditsScene();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			CreditsScene CreditsScene = targetObj as CreditsScene;
			CreditsScene.UIName = reader.ReadString();
			// A false flag means the list was null. True is followed by a count and that many
			// controls, each read by the base object-field helper.
			if (reader.ReadBoolean())
			{
				CreditsScene.ChildControls = new SerializableList<XUIControl>();
				int ChildControls = reader.ReadInt32();
				while (ChildControls > 0)
				{
					XUIControl value = base.DeserializeObjectField<XUIControl>(reader);
					CreditsScene.ChildControls.Add(value);
					ChildControls--;
				}
			}
			else
			{
				CreditsScene.ChildControls = null;
			}
			// The layer is stored as an int and cast back without a range check.
			CreditsScene.CanvasLayer = (global::Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			CreditsScene.Timeline = base.DeserializeObjectField<global::Tomahawk.Runtime.Timeline.Timeline>(reader);
			// The config is filled as a local value and stored in one assignment. Its fields come
			// from the stream as two booleans, then an int cast to PlayerInputFilter.
			CreditsScene.HandleInputConfig InputConfig = default(CreditsScene.HandleInputConfig);
			InputConfig.Enabled = reader.ReadBoolean();
			InputConfig.Keyboard = reader.ReadBoolean();
			InputConfig.Player = (CreditsScene.PlayerInputFilter)reader.ReadInt32();
			CreditsScene.InputConfig = InputConfig;
			CreditsScene.SequenceArchetype = reader.ReadString();
		}
	}
}
