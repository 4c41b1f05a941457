/*
 * Both writes and reads a UIPuzzleGroupSheet, with SerializeInner and DeserializeInner walking the
 * same fields in the same order. That way each read takes exactly what the matching write
 * produced. The layout starts with the common placeable-control data, then lists background,
 * group, puzzle and icon settings as strings, PositioningInfo objects and one number. Null strings
 * are written as empty strings, so they come back as "" rather than null. Any field that is added,
 * removed or moved must change both methods at the same position.
 */
using System;
using System.Linq;

using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime.Logic.UI;
using Microsoft.Xna.Framework;
using RotoGame.Logic.PuzzleMode.UI;
using Microsoft.Xna.Framework.Graphics;

namespace BoostSerializers
{
	public class RotoGame_Logic_PuzzleMode_UI_UIPuzzleGroupSheet : BoostSerializer 
	{

		public override string TypeName { get { return "RotoGame.Logic.PuzzleMode.UI.UIPuzzleGroupSheet"; } }

		public override string ShortTypeName { get { return "UIPuzzleGroupSheet"; } }

		public override object CreateInstance()
		{

			return new global::RotoGame.Logic.PuzzleMode.UI.UIPuzzleGroupSheet();
		}
		/// <summary>
		/// Calls the SerializeInner override below, so the public entry point writes this class's
		/// full layout.
		/// </summary>
		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			SerializeInner (obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
// Given an object of another type, this is null and the first property access throws a
// NullReferenceException.
var tmpTypedObj2Write = obj2Serialize as RotoGame.Logic.PuzzleMode.UI.UIPuzzleGroupSheet;
// Null becomes "" before writing, and the reader cannot tell the two apart afterwards.
writer.Write(tmpTypedObj2Write.UIName != null ? tmpTypedObj2Write.UIName : "");
// The presence flag lets a null list come back as null. An empty list is kept distinct: it writes
// true and a count of 0.
writer.Write(tmpTypedObj2Write.ChildControls != null);
if (tmpTypedObj2Write.ChildControls != null) 
{
writer.Write(tmpTypedObj2Write.ChildControls.Count);
// Entries are written in enumeration order, and the reader adds them back in that same order.
foreach (var key_ChildControls in tmpTypedObj2Write.ChildControls) 
{
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIControl>(writer, key_ChildControls);
}
}
// Object-valued fields go through SerializeObjectField, and DeserializeObjectField reads each one
// back at the same position.
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, tmpTypedObj2Write.Position);
writer.Write(tmpTypedObj2Write.EffectChannel != null ? tmpTypedObj2Write.EffectChannel : "");
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(writer, tmpTypedObj2Write.FocusReferences);
writer.Write(tmpTypedObj2Write.CanHaveFocus);
// From here on the fields belong to this sheet only, and each Write matches one read at the same
// position in DeserializeInner.
writer.Write(tmpTypedObj2Write.BgImageTexture != null ? tmpTypedObj2Write.BgImageTexture : "");
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, tmpTypedObj2Write.BgImagePosition);
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, tmpTypedObj2Write.GroupTitlePosition);
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, tmpTypedObj2Write.GroupDescPosition);
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, tmpTypedObj2Write.GroupLockPosition);
writer.Write(tmpTypedObj2Write.GroupLockTexture != null ? tmpTypedObj2Write.GroupLockTexture : "");
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, tmpTypedObj2Write.PuzzleInfoPosition);
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, tmpTypedObj2Write.PuzzleListPosition);
writer.Write(tmpTypedObj2Write.GroupTitleStyle != null ? tmpTypedObj2Write.GroupTitleStyle : "");
writer.Write(tmpTypedObj2Write.GroupDescStyle != null ? tmpTypedObj2Write.GroupDescStyle : "");
writer.Write(tmpTypedObj2Write.PuzzleButtonStyle != null ? tmpTypedObj2Write.PuzzleButtonStyle : "");
writer.Write(tmpTypedObj2Write.PuzzleDescStyle != null ? tmpTypedObj2Write.PuzzleDescStyle : "");
writer.Write(tmpTypedObj2Write.PuzzleLockImage != null ? tmpTypedObj2Write.PuzzleLockImage : "");
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, tmpTypedObj2Write.PuzzleLockPosition);
// This is the only numeric field in the sheet-specific part; the reader takes it back with
// ReadInt32.
writer.Write(tmpTypedObj2Write.PuzzleButtonSeparation);
writer.Write(tmpTypedObj2Write.SilverIconTexture != null ? tmpTypedObj2Write.SilverIconTexture : "");
writer.Write(tmpTypedObj2Write.GoldenIconTexture != null ? tmpTypedObj2Write.GoldenIconTexture : "");
SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, tmpTypedObj2Write.SolvedIconPosition);
		}
		/// <summary>
		/// Mirrors SerializeInner, filling the given object field by field in the order it was
		/// written.
		/// </summary>
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
var outputTyped = targetObj as RotoGame.Logic.PuzzleMode.UI.UIPuzzleGroupSheet;
outputTyped.UIName = reader.ReadString();
// A false flag means the list was null when written; true is followed by the count.
if (reader.ReadBoolean()) 
{
outputTyped.ChildControls = new Tomahawk.Serialization.SerialBoost.SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();
int size_ChildControls = reader.ReadInt32();
// A count of 3 runs the body three times, and a count of 0 leaves an empty, non-null list.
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
// BgImageTexture opens the sheet-specific fields, straight after CanHaveFocus.
outputTyped.BgImageTexture = reader.ReadString();
outputTyped.BgImagePosition = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
outputTyped.GroupTitlePosition = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
outputTyped.GroupDescPosition = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
outputTyped.GroupLockPosition = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
outputTyped.GroupLockTexture = reader.ReadString();
outputTyped.PuzzleInfoPosition = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
outputTyped.PuzzleListPosition = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
outputTyped.GroupTitleStyle = reader.ReadString();
outputTyped.GroupDescStyle = reader.ReadString();
outputTyped.PuzzleButtonStyle = reader.ReadString();
outputTyped.PuzzleDescStyle = reader.ReadString();
outputTyped.PuzzleLockImage = reader.ReadString();
outputTyped.PuzzleLockPosition = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
// Read between PuzzleLockPosition and the icon textures, matching where SerializeInner wrote it.
outputTyped.PuzzleButtonSeparation = reader.ReadInt32();
outputTyped.SilverIconTexture = reader.ReadString();
outputTyped.GoldenIconTexture = reader.ReadString();
outputTyped.SolvedIconPosition = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
		}
	}
}
