/*
 * Rebuilds a PuzzleModeScene from a stream: the scene's name and optional child list, then canvas
 * layer, timeline and input settings, then three tab colours. Unlike the placeable controls, no
 * position, effect channel or focus data sit between the child list and the scene fields.
 * Serialize hands writing to the inherited SerializeInner, and the two sides must agree on this
 * order byte for byte.
 */
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Logic.UI;
using Microsoft.Xna.Framework;
using RotoGame.Logic.PuzzleMode.UI;
using Microsoft.Xna.Framework.Graphics;

namespace BoostSerializers
{
	public class RotoGame_Logic_PuzzleMode_UI_PuzzleModeScene : BoostSerializer 
	{

		public override string TypeName { get { return "RotoGame.Logic.PuzzleMode.UI.PuzzleModeScene"; } }

		public override string ShortTypeName { get { return "PuzzleModeScene"; } }

		public override object CreateInstance()
		{

			return new global::RotoGame.Logic.PuzzleMode.UI.PuzzleModeScene();
		}
		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner (obj2Serialize, writer);
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
var outputTyped = targetObj as RotoGame.Logic.PuzzleMode.UI.PuzzleModeScene;
outputTyped.UIName = reader.ReadString();
// False restores a null list; true is followed by a count and that many child controls read
// through DeserializeObjectField.
if (reader.ReadBoolean()) 
{
outputTyped.ChildControls = new Tomahawk.Serialization.SerialBoost.SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();
int size_ChildControls = reader.ReadInt32();
while (size_ChildControls-- > 0) 
{
var entry_ChildControls = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIControl>(reader);
outputTyped.ChildControls.Add(entry_ChildControls);
}
}
else
{
outputTyped.ChildControls = null;
}
// The enum is cast from a raw int, so any stored value is accepted, including one that names no
// member.
outputTyped.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
outputTyped.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>(reader);
// Input config is read field by field: two flags, then the player filter as an int cast to its
// enum.
var tmp_InputConfigstruct = new Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig();
tmp_InputConfigstruct.Enabled = reader.ReadBoolean();
tmp_InputConfigstruct.Keyboard = reader.ReadBoolean();
tmp_InputConfigstruct.Player = (Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter)reader.ReadInt32();
outputTyped.InputConfig =  tmp_InputConfigstruct;
// Each colour takes four bytes in R, G, B, A order, and the story, bonus and user tabs follow one
// another.
var tmp_StoryTabColorstruct = new Tomahawk.Runtime.Logic.UI.XStyleManager.FontColor();
tmp_StoryTabColorstruct.R = reader.ReadByte();
tmp_StoryTabColorstruct.G = reader.ReadByte();
tmp_StoryTabColorstruct.B = reader.ReadByte();
tmp_StoryTabColorstruct.A = reader.ReadByte();
outputTyped.StoryTabColor =  tmp_StoryTabColorstruct;
var tmp_BonusTabColorstruct = new Tomahawk.Runtime.Logic.UI.XStyleManager.FontColor();
tmp_BonusTabColorstruct.R = reader.ReadByte();
tmp_BonusTabColorstruct.G = reader.ReadByte();
tmp_BonusTabColorstruct.B = reader.ReadByte();
tmp_BonusTabColorstruct.A = reader.ReadByte();
outputTyped.BonusTabColor =  tmp_BonusTabColorstruct;
var tmp_UserTabColorstruct = new Tomahawk.Runtime.Logic.UI.XStyleManager.FontColor();
tmp_UserTabColorstruct.R = reader.ReadByte();
tmp_UserTabColorstruct.G = reader.ReadByte();
tmp_UserTabColorstruct.B = reader.ReadByte();
tmp_UserTabColorstruct.A = reader.ReadByte();
outputTyped.UserTabColor =  tmp_UserTabColorstruct;
		}
	}
}
