/*
 * Loads an FBCodeScene by reading, in order: UIName, an optional list of child controls, the
 * canvas layer, a Timeline object and three input settings. Only the reading side is overridden
 * here. Serialize forwards to the SerializeInner taken from BoostSerializer, so the data read here
 * must follow this exact sequence.
 */
using RotoGame.Logic;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_FBCodeScene : BoostSerializer
	{
		public override string TypeName { get { return "RotoGame.Logic.FBCodeScene"; } }
		public override string ShortTypeName { get { return "FBCodeScene"; } }

		public override object CreateInstance()
		{
			return new FBCodeScene();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner(obj2Serialize, writer);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			FBCodeScene FBCodeScene = targetObj as FBCodeScene;
			FBCodeScene.UIName = reader.ReadString();
			// False means ChildControls was null. True is followed by a count and that many
			// controls, each read by the base object-field helper.
			if (reader.ReadBoolean())
			{
				FBCodeScene.ChildControls = new SerializableList<XUIControl>();
				int ChildControls = reader.ReadInt32();
				while (ChildControls > 0)
				{
					XUIControl value = base.DeserializeObjectField<XUIControl>(reader);
					FBCodeScene.ChildControls.Add(value);
					ChildControls--;
				}
			}
			else
			{
				FBCodeScene.ChildControls = null;
			}
			// The canvas layer is stored as an int and cast back without a range check.
			FBCodeScene.CanvasLayer = (global::Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			FBCodeScene.Timeline = base.DeserializeObjectField<global::Tomahawk.Runtime.Timeline.Timeline>(reader);
			// The config is filled as a local value, then stored in one assignment once all three
			// fields are read: two booleans, then an int cast to PlayerInputFilter.
			FBCodeScene.HandleInputConfig InputConfig = default(FBCodeScene.HandleInputConfig);
			InputConfig.Enabled = reader.ReadBoolean();
			InputConfig.Keyboard = reader.ReadBoolean();
			InputConfig.Player = (FBCodeScene.PlayerInputFilter)reader.ReadInt32();
			FBCodeScene.InputConfig = InputConfig;
		}
	}
}
