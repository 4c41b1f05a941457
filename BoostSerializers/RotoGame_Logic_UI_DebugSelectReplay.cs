/*
 * Rebuilds a DebugSelectReplay from a binary record: name, optional child controls, canvas layer,
 * timeline and input settings are read one after another. Children and timeline come back through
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

	public class RotoGame_Logic_UI_DebugSelectReplay : Tomahawk.Serialization.SerialBoost.BoostSerializer {

		public override string TypeName {
			get {
				return "RotoGame.Logic.UI.DebugSelectReplay";
			}
		}

		public override string ShortTypeName {
			get {
				return "DebugSelectReplay";
			}
		}

		public override object CreateInstance() {
			return new DebugSelectReplay();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
			SerializeInner(obj2Serialize, writer);
		}

		/// <summary>
		/// Fills an existing DebugSelectReplay. Every later read depends on the earlier ones
		/// consuming exactly the bytes the writer produced.
		/// </summary>
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
			DebugSelectReplay target = targetObj as DebugSelectReplay;
			
			target.UIName = reader.ReadString();
			bool flag = reader.ReadBoolean();
			if(flag) {
				target.ChildControls = new SerializableList<XUIControl>();
				int num = reader.ReadInt32();
				// The body runs once per counted child, so a count of zero or less adds none but
				// still leaves an empty list.
				while(num-- > 0) {
					XUIControl item = base.DeserializeObjectField<XUIControl>(reader);
					target.ChildControls.Add(item);
				}
			} else {
				target.ChildControls = null;
			}
			target.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			target.Timeline = base.DeserializeObjectField<Timeline>(reader);
			XUIScene.HandleInputConfig inputConfig = default(XUIScene.HandleInputConfig);
			inputConfig.Enabled = reader.ReadBoolean();
			inputConfig.Keyboard = reader.ReadBoolean();
			// The player filter is an Int32 cast to the enum, so numbers without a named value
			// pass through unchanged.
			inputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32();
			target.InputConfig = inputConfig;
		}

	}

}
