/*
 * Rebuilds a PuzzleButton from a stream by reading its fields one after another in a fixed order.
 * Scalar fields carry no tags or lengths, so each read depends on every earlier read having taken
 * exactly the right bytes. Serialize leaves writing to the inherited SerializeInner, while reading
 * is spelled out here. The common control data comes first (name, optional child list, placement,
 * focus), then three image components with the same layout, then the text component and animation
 * settings.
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
	public class RotoGame_Logic_PuzzleMode_UI_PuzzleButton : BoostSerializer 
	{

		/// <summary>
		/// The full and short names returned here match the namespace and class name of the type
		/// that CreateInstance builds.
		/// </summary>
		public override string TypeName { get { return "RotoGame.Logic.PuzzleMode.UI.PuzzleButton"; } }

		public override string ShortTypeName { get { return "PuzzleButton"; } }

		/// <summary>
		/// Returns a new, unfilled button; DeserializeInner takes an existing object and never
		/// creates one itself.
		/// </summary>
		public override object CreateInstance()
		{
			return new RotoGame.Logic.PuzzleMode.UI.PuzzleButton();
		}
		/// <summary>
		/// Delegates to SerializeInner; the bytes written there must come in the order
		/// DeserializeInner reads them below.
		/// </summary>
		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner (obj2Serialize, writer);
		}
		/// <summary>
		/// Fills the object passed in, one value at a time, so reordering, adding or removing a
		/// read shifts every later field.
		/// </summary>
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
// With `as`, a target of any other type gives null, and the first assignment below then throws a
// NullReferenceException.
var outputTyped = targetObj as RotoGame.Logic.PuzzleMode.UI.PuzzleButton;
outputTyped.UIName = reader.ReadString();
// A leading flag tells a null list (false) from a present one; when true, a count and that many
// entries follow.
if (reader.ReadBoolean()) 
{
outputTyped.ChildControls = new Tomahawk.Serialization.SerialBoost.SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();
int size_ChildControls = reader.ReadInt32();
// The post-decrement test runs the body once per counted entry, so a count of 3 gives 3 reads; a
// count of 0 or below leaves the list empty but non-null.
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
// Each image is rebuilt from three strings, four ints for the source rectangle, two more ints for
// its location, then one alpha byte.
var tmp_ImageUnselectedstruct = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
tmp_ImageUnselectedstruct.textureAsset = reader.ReadString();
tmp_ImageUnselectedstruct.effectChannel = reader.ReadString();
tmp_ImageUnselectedstruct.ResourcePool = reader.ReadString();
var tmp_ImageUnselectedSourceRectanglestruct = new Microsoft.Xna.Framework.Rectangle();
tmp_ImageUnselectedSourceRectanglestruct.X = reader.ReadInt32();
tmp_ImageUnselectedSourceRectanglestruct.Y = reader.ReadInt32();
tmp_ImageUnselectedSourceRectanglestruct.Width = reader.ReadInt32();
tmp_ImageUnselectedSourceRectanglestruct.Height = reader.ReadInt32();
var tmp_ImageUnselectedSourceRectangleLocationstruct = new Microsoft.Xna.Framework.Point();
tmp_ImageUnselectedSourceRectangleLocationstruct.X = reader.ReadInt32();
tmp_ImageUnselectedSourceRectangleLocationstruct.Y = reader.ReadInt32();
// Setting Location replaces the rectangle's X and Y, so they end up as the two ints just read; the
// earlier X and Y reads still have to happen to keep the stream aligned.
tmp_ImageUnselectedSourceRectanglestruct.Location =  tmp_ImageUnselectedSourceRectangleLocationstruct;
tmp_ImageUnselectedstruct.SourceRectangle =  tmp_ImageUnselectedSourceRectanglestruct;
tmp_ImageUnselectedstruct.Alpha = reader.ReadByte();
outputTyped.ImageUnselected =  tmp_ImageUnselectedstruct;
// Same field layout as the unselected image, repeated for the selected state and then the pressed
// state.
var tmp_ImageSelectedstruct = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
tmp_ImageSelectedstruct.textureAsset = reader.ReadString();
tmp_ImageSelectedstruct.effectChannel = reader.ReadString();
tmp_ImageSelectedstruct.ResourcePool = reader.ReadString();
var tmp_ImageSelectedSourceRectanglestruct = new Microsoft.Xna.Framework.Rectangle();
tmp_ImageSelectedSourceRectanglestruct.X = reader.ReadInt32();
tmp_ImageSelectedSourceRectanglestruct.Y = reader.ReadInt32();
tmp_ImageSelectedSourceRectanglestruct.Width = reader.ReadInt32();
tmp_ImageSelectedSourceRectanglestruct.Height = reader.ReadInt32();
var tmp_ImageSelectedSourceRectangleLocationstruct = new Microsoft.Xna.Framework.Point();
tmp_ImageSelectedSourceRectangleLocationstruct.X = reader.ReadInt32();
tmp_ImageSelectedSourceRectangleLocationstruct.Y = reader.ReadInt32();
tmp_ImageSelectedSourceRectanglestruct.Location =  tmp_ImageSelectedSourceRectangleLocationstruct;
tmp_ImageSelectedstruct.SourceRectangle =  tmp_ImageSelectedSourceRectanglestruct;
tmp_ImageSelectedstruct.Alpha = reader.ReadByte();
outputTyped.ImageSelected =  tmp_ImageSelectedstruct;
var tmp_ImagePressedstruct = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
tmp_ImagePressedstruct.textureAsset = reader.ReadString();
tmp_ImagePressedstruct.effectChannel = reader.ReadString();
tmp_ImagePressedstruct.ResourcePool = reader.ReadString();
var tmp_ImagePressedSourceRectanglestruct = new Microsoft.Xna.Framework.Rectangle();
tmp_ImagePressedSourceRectanglestruct.X = reader.ReadInt32();
tmp_ImagePressedSourceRectanglestruct.Y = reader.ReadInt32();
tmp_ImagePressedSourceRectanglestruct.Width = reader.ReadInt32();
tmp_ImagePressedSourceRectanglestruct.Height = reader.ReadInt32();
var tmp_ImagePressedSourceRectangleLocationstruct = new Microsoft.Xna.Framework.Point();
tmp_ImagePressedSourceRectangleLocationstruct.X = reader.ReadInt32();
tmp_ImagePressedSourceRectangleLocationstruct.Y = reader.ReadInt32();
tmp_ImagePressedSourceRectanglestruct.Location =  tmp_ImagePressedSourceRectangleLocationstruct;
tmp_ImagePressedstruct.SourceRectangle =  tmp_ImagePressedSourceRectanglestruct;
tmp_ImagePressedstruct.Alpha = reader.ReadByte();
outputTyped.ImagePressed =  tmp_ImagePressedstruct;
// The text component and the animation settings close the record; AnimationDuration is read as a
// single-precision float.
outputTyped.TextComponent = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.Components.TextComponent>(reader);
outputTyped.AnimateOnSelect = reader.ReadBoolean();
outputTyped.AnimationDuration = reader.ReadSingle();
		}
	}
}
