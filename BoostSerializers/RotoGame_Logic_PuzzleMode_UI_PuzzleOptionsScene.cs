/*
 * Rebuilds a PuzzleOptionsScene from a stream using the puzzle mode scene's layout up to its input
 * settings (name, optional child list, canvas layer, timeline, input config) and nothing after.
 * Writing goes through the inherited SerializeInner.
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
	public class RotoGame_Logic_PuzzleMode_UI_PuzzleOptionsScene : BoostSerializer 
	{

		public override string TypeName { get { return "RotoGame.Logic.PuzzleMode.UI.PuzzleOptionsScene"; } }

		public override string ShortTypeName { get { return "PuzzleOptionsScene"; } }

		public override object CreateInstance()
		{

			return new global::RotoGame.Logic.PuzzleMode.UI.PuzzleOptionsScene();
		}
		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner (obj2Serialize, writer);
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
// A target of another type makes this null, so the first assignment throws.
var outputTyped = targetObj as RotoGame.Logic.PuzzleMode.UI.PuzzleOptionsScene;
outputTyped.UIName = reader.ReadString();
if (reader.ReadBoolean()) 
{
outputTyped.ChildControls = new Tomahawk.Serialization.SerialBoost.SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();
int size_ChildControls = reader.ReadInt32();
// One read per counted entry: a count of 2 reads two controls, and zero reads none.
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
// A raw int is cast to the layer enum, so values outside the named members pass through unchanged.
outputTyped.CanvasLayer = (Tomahawk.Runtime.Canvas.CanvasManager.CanvasLayers)reader.ReadInt32();
outputTyped.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>(reader);
// The Enabled and Keyboard flags precede the player filter int, in the same order as the puzzle
// mode scene.
var tmp_InputConfigstruct = new Tomahawk.Runtime.Logic.UI.XUIScene.HandleInputConfig();
tmp_InputConfigstruct.Enabled = reader.ReadBoolean();
tmp_InputConfigstruct.Keyboard = reader.ReadBoolean();
tmp_InputConfigstruct.Player = (Tomahawk.Runtime.Logic.UI.XUIScene.PlayerInputFilter)reader.ReadInt32();
outputTyped.InputConfig =  tmp_InputConfigstruct;
		}
	}
}
