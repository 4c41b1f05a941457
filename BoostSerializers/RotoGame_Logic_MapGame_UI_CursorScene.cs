/*
 * Rebuilds a CursorScene from a binary stream in this order: UI name, optional child controls,
 * canvas layer, timeline object, then the input configuration. The reads follow the stream order
 * exactly, so each field depends on every earlier read consuming the right bytes. Writing passes
 * to SerializeInner.
 */
using RotoGame.Logic.MapGame.UI;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Logic;
using Tomahawk.Runtime.Rendering;
using Tomahawk.Runtime.Canvas;
using Tomahawk.Serialization.SerialBoost;
using BoostSerializers;
using Tomahawk.Runtime.Timeline;
using Microsoft.Xna.Framework;

namespace BoostSerializers {
	public class RotoGame_Logic_MapGame_UI_CursorScene : BoostSerializer {
		public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer) {
			SerializeInner(obj2Serialize, writer);
		}

		public override string TypeName {
			get { return "RotoGame.Logic.MapGame.UI.CursorScene"; }
		}

		public override string ShortTypeName {
			get { return "CursorScene"; }
		}

		public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader,
			 object targetObj) {
			var obj2Deserialize = targetObj as CursorScene;
			//CursorScene

			//base stuff
			obj2Deserialize.UIName = reader.ReadString();
			// Child controls are stored as a presence flag, then an Int32 count, then that many
			// controls. False gives null, and true with 0 gives an empty list.
			if ( reader.ReadBoolean() == true ) {
				obj2Deserialize.ChildControls = new SerializableList<XUIControl>();
				int __count = reader.ReadInt32();
				while (__count > 0) {
					XUIControl temp = DeserializeObjectField<XUIControl>(reader);
					obj2Deserialize.ChildControls.Add(temp);
					__count--;
				}
			}
			else {
				obj2Deserialize.ChildControls = null;
			}

			// The Int32 is cast to the enum without a range check.
			obj2Deserialize.CanvasLayer = (CanvasManager.CanvasLayers) reader.ReadInt32();

			//base stuff
			obj2Deserialize.Timeline = DeserializeObjectField<Timeline>(reader);

			// The input config is read as two flags, Enabled then Keyboard, plus an Int32 player
			// filter, and then assigned whole.
			XUIScene.HandleInputConfig tmpValHandleInputConfig_InputConfig;
			tmpValHandleInputConfig_InputConfig = new XUIScene.HandleInputConfig ();

			tmpValHandleInputConfig_InputConfig.Enabled = reader.ReadBoolean();
			tmpValHandleInputConfig_InputConfig.Keyboard = reader.ReadBoolean();
			tmpValHandleInputConfig_InputConfig.Player = (XUIScene.PlayerInputFilter) reader.ReadInt32();

			obj2Deserialize.InputConfig = tmpValHandleInputConfig_InputConfig;
		}

		public override object CreateInstance() {
			return new RotoGame.Logic.MapGame.UI.CursorScene();
		}
	}
}
