/*
 * Restores UserListScene objects from binary in DeserializeInner, reading the name, a flagged
 * child-control list, the canvas layer, a timeline and the input settings in that order; Serialize
 * forwards to the SerializeInner inherited from BoostSerializer.
 */
using BoostSerializers;
using RotoGame.Logic.PuzzleMode.UI;
using Tomahawk.Runtime.Canvas;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Timeline;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_PuzzleMode_UI_UserListScene : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "RotoGame.Logic.PuzzleMode.UI.UserListScene";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "UserListScene";
			}
		}

		public override object CreateInstance()
		{
			return new UserListScene();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			UserListScene userListScene = targetObj as UserListScene;
			userListScene.UIName = reader.ReadString();
			// True is followed by a count and that many controls; false leaves ChildControls null,
			// and a count of zero or less gives an empty list.
			if (reader.ReadBoolean())
			{
				userListScene.ChildControls = new SerializableList<XUIControl>();
				int num = reader.ReadInt32();
				while (num > 0)
				{
					XUIControl item = base.DeserializeObjectField<XUIControl>(reader);
					userListScene.ChildControls.Add(item);
					num--;
				}
			}
			else
			{
				userListScene.ChildControls = null;
			}
			// The layer is stored as a four-byte integer and cast to the enum as is, so a number
			// with no named member still becomes a CanvasLayers value.
			userListScene.CanvasLayer = (CanvasManager.CanvasLayers)reader.ReadInt32();
			userListScene.Timeline = base.DeserializeObjectField<Timeline>(reader);
			// Two booleans are read, then the player filter as a four-byte integer, and the whole
			// struct is assigned in one step.
			XUIScene.HandleInputConfig inputConfig = default(XUIScene.HandleInputConfig);
			inputConfig.Enabled = reader.ReadBoolean();
			inputConfig.Keyboard = reader.ReadBoolean();
			inputConfig.Player = (XUIScene.PlayerInputFilter)reader.ReadInt32();
			userListScene.InputConfig = inputConfig;
		}
	}
}
