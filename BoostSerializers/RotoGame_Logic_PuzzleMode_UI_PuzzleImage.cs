/*
 * Rebuilds a PuzzleImage from a stream. It uses the same prefix as other placeable controls (name,
 * optional child list, position, effect channel, focus references, focus flag), followed by a
 * single image component. Writing is left to the inherited SerializeInner through Serialize.
 * Fields carry no tags, so the read order is the format.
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
	public class RotoGame_Logic_PuzzleMode_UI_PuzzleImage : BoostSerializer 
	{

		public override string TypeName { get { return "RotoGame.Logic.PuzzleMode.UI.PuzzleImage"; } }

		public override string ShortTypeName { get { return "PuzzleImage"; } }

		/// <summary>
		/// Returns a new, unfilled PuzzleImage; DeserializeInner fills an object it is given rather
		/// than making one.
		/// </summary>
		public override object CreateInstance()
		{

			return new RotoGame.Logic.PuzzleMode.UI.PuzzleImage();
		}
		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner (obj2Serialize, writer);
		}
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
// If targetObj is not a PuzzleImage, this is null and the next assignment throws.
var outputTyped = targetObj as RotoGame.Logic	.PuzzleMode.UI.PuzzleImage;
outputTyped.UIName = reader.ReadString();
if (reader.ReadBoolean()) 
{
outputTyped.ChildControls = new Tomahawk.Serialization.SerialBoost.SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();
int size_ChildControls = reader.ReadInt32();
// Runs once per counted child; a zero or negative count adds nothing, but the list is still
// created and non-null.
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
outputTyped.Position = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
outputTyped.EffectChannel = reader.ReadString();
outputTyped.FocusReferences = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(reader);
outputTyped.CanHaveFocus = reader.ReadBoolean();
// Image layout: texture, effect channel and pool strings; rectangle X, Y, Width, Height; then a
// Point whose X and Y replace the rectangle's through Location; then an alpha byte.
var tmp_Imagestruct = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
tmp_Imagestruct.textureAsset = reader.ReadString();
tmp_Imagestruct.effectChannel = reader.ReadString();
tmp_Imagestruct.ResourcePool = reader.ReadString();
var tmp_ImageSourceRectanglestruct = new Microsoft.Xna.Framework.Rectangle();
tmp_ImageSourceRectanglestruct.X = reader.ReadInt32();
tmp_ImageSourceRectanglestruct.Y = reader.ReadInt32();
tmp_ImageSourceRectanglestruct.Width = reader.ReadInt32();
tmp_ImageSourceRectanglestruct.Height = reader.ReadInt32();
var tmp_ImageSourceRectangleLocationstruct = new Microsoft.Xna.Framework.Point();
tmp_ImageSourceRectangleLocationstruct.X = reader.ReadInt32();
tmp_ImageSourceRectangleLocationstruct.Y = reader.ReadInt32();
tmp_ImageSourceRectanglestruct.Location =  tmp_ImageSourceRectangleLocationstruct;
tmp_Imagestruct.SourceRectangle =  tmp_ImageSourceRectanglestruct;
tmp_Imagestruct.Alpha = reader.ReadByte();
outputTyped.Image =  tmp_Imagestruct;
		}
	}
}
