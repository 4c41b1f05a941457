/*
 * Restores a DebugSelectRouteScene from a binary record, reading name, optional child list, canvas
 * layer, timeline and input settings in a fixed order. The timeline and each child go through the
 * base class's object-field reader.
 */
namespace BoostSerializers {
	using System.Reflection.Emit;
	using RotoGame.Logic.UI;
	using Tomahawk.Runtime.Logic.UI;
	using Tomahawk.Runtime.Timeline;
	using Tomahawk.Serialization.SerialBoost.IO;
	using Tomahawk.Serialization.SerialBoost.Debugging;
	using Tomahawk.Serialization.SerialBoost;

	public class RotoGame_Logic_UI_DebugSelectRouteScene : Tomahawk.Serialization.SerialBoost.BoostSerializer {

		public override string TypeName {
			get {
				return "RotoGame.Logic.UI.DebugSelectRouteScene";
			}
		}

		public override string ShortTypeName {
			get {
				return "DebugSelectRouteScene";
			}
		}

		public override object CreateInstance() {
			return new DebugSelectRouteScene();
		}

		/// <summary>
		/// Serialize only forwards to SerializeInner, so both produce the same record.
		/// </summary>
		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
			SerializeInner(obj2Serialize, writer);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
			DebugSelectRouteScene target = targetObj as DebugSelectRouteScene;
			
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
				// With a false flag, ChildControls is set to null rather than kept at its earlier
				// value.
				target.ChildControls = null;
			}
			target.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
			// The timeline is a nested object, read through the base class before the input
			// settings that follow it.
			target.Timeline = base.DeserializeObjectField<Timeline>(reader);
			// The input settings are two booleans and an Int32 player filter, assembled in a local
			// and stored as one value.
			XUIScene.HandleInputConfig inputConfig = default(XUIScene.HandleInputConfig);
			inputConfig.Enabled = reader.ReadBoolean();
			inputConfig.Keyboard = reader.ReadBoolean();
			inputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32();
			target.InputConfig = inputConfig;
		}

	}

}
