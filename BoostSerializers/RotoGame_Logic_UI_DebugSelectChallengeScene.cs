/*
 * Loads a DebugSelectChallengeScene from a binary record, reading its name, optional child list,
 * canvas layer, timeline and input settings in one fixed order. Nested children and the timeline
 * come from the base class's object-field reader.
 */
namespace BoostSerializers {
	using System.Reflection.Emit;
	using RotoGame.Logic.UI;
	using Tomahawk.Runtime.Logic.UI;
	using Tomahawk.Runtime.Timeline;
	using Tomahawk.Serialization.SerialBoost.IO;
	using Tomahawk.Serialization.SerialBoost.Debugging;
	using Tomahawk.Serialization.SerialBoost;

	public class RotoGame_Logic_UI_DebugSelectChallengeScene : Tomahawk.Serialization.SerialBoost.BoostSerializer {

		public override string TypeName {
			get {
				return "RotoGame.Logic.UI.DebugSelectChallengeScene";
			}
		}

		public override string ShortTypeName {
			get {
				return "DebugSelectChallengeScene";
			}
		}

		public override object CreateInstance() {
			return new DebugSelectChallengeScene();
		}

		/// <summary>
		/// Serialize forwards to SerializeInner, so both produce the same record.
		/// </summary>
		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
			SerializeInner(obj2Serialize, writer);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
			DebugSelectChallengeScene target = targetObj as DebugSelectChallengeScene;
			
			// The name is read first, as a string, so the writer must also put it first.
			target.UIName = reader.ReadString();
			bool flag = reader.ReadBoolean();
			if(flag) {
				target.ChildControls = new SerializableList<XUIControl>();
				int num = reader.ReadInt32();
				while(num-- > 0) {
					XUIControl item = base.DeserializeObjectField<XUIControl>(reader);
					target.ChildControls.Add(item);
				}
			} else {
				target.ChildControls = null;
			}
			target.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			target.Timeline = base.DeserializeObjectField<Timeline>(reader);
			// HandleInputConfig is filled in a local copy from two booleans and an Int32 player
			// filter. It is then stored on the scene in one assignment.
			XUIScene.HandleInputConfig inputConfig = default(XUIScene.HandleInputConfig);
			inputConfig.Enabled = reader.ReadBoolean();
			inputConfig.Keyboard = reader.ReadBoolean();
			inputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32();
			target.InputConfig = inputConfig;
		}

	}

}
