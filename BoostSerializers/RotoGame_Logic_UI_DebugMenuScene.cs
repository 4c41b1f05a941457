/*
 * Reads a DebugMenuScene back from a binary record in a fixed field order: name, optional child
 * controls, canvas layer, timeline, then input settings. The children and the timeline go through
 * the base class's object-field reader.
 */
namespace BoostSerializers {
	using System.Reflection.Emit;
	using RotoGame.Logic.UI;
	using Tomahawk.Runtime.Logic.UI;
	using Tomahawk.Runtime.Timeline;
	using Tomahawk.Serialization.SerialBoost.IO;
	using Tomahawk.Serialization.SerialBoost.Debugging;
	using Tomahawk.Serialization.SerialBoost;

	public class RotoGame_Logic_UI_DebugMenuScene : Tomahawk.Serialization.SerialBoost.BoostSerializer {

		public override string TypeName {
			get {
				return "RotoGame.Logic.UI.DebugMenuScene";
			}
		}

		public override string ShortTypeName {
			get {
				return "DebugMenuScene";
			}
		}

		public override object CreateInstance() {
			return new DebugMenuScene();
		}

		/// <summary>
		/// Writing is handed straight to SerializeInner, which must emit the fields in the order
		/// DeserializeInner reads them.
		/// </summary>
		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
			SerializeInner(obj2Serialize, writer);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
			DebugMenuScene target = targetObj as DebugMenuScene;
			
			target.UIName = reader.ReadString();
			// A true flag is followed by an Int32 count and that many children. False leaves
			// ChildControls null.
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
			// The layer is stored as an Int32 and cast to the enum, and the cast accepts any
			// number, named or not.
			target.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			target.Timeline = base.DeserializeObjectField<Timeline>(reader);
			XUIScene.HandleInputConfig inputConfig = default(XUIScene.HandleInputConfig);
			inputConfig.Enabled = reader.ReadBoolean();
			inputConfig.Keyboard = reader.ReadBoolean();
			inputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32();
			target.InputConfig = inputConfig;
		}

	}

}
