/*
 * Converts UIPuzzleUserSheet objects to and from a binary stream. SerializeInner writes the
 * sheet's fields one after another with EndianBinaryWriter, and DeserializeInner reads them back
 * in the same sequence into an existing instance, such as one made by CreateInstance. Strings are
 * written directly, nested positioning and focus objects go through the base class's
 * SerializeObjectField, and the child-control list is prefixed by a presence flag and a count.
 * Nothing in the stream marks where one field ends, so the two methods must stay in lockstep:
 * adding, removing or reordering a field on one side alone shifts every later read.
 */
using BoostSerializers;
using RotoGame;
using RotoGame.Logic.PuzzleMode.UI;
using System;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_PuzzleMode_UI_UIPuzzleUserSheet : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "RotoGame.Logic.PuzzleMode.UI.UIPuzzleUserSheet";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "UIPuzzleUserSheet";
			}
		}

		/// <summary>
		/// Returns a default-constructed sheet; DeserializeInner does not create objects itself but
		/// fills the one passed as targetObj.
		/// </summary>
		public override object CreateInstance()
		{
			return new UIPuzzleUserSheet();
		}

		/// <summary>
		/// Adds nothing around the fields, so the bytes written are exactly those produced by
		/// SerializeInner.
		/// </summary>
		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			// The as cast yields null for any object that is not a UIPuzzleUserSheet, so the first
			// property access below would then throw NullReferenceException.
			UIPuzzleUserSheet uIPuzzleUserSheet = obj2Serialize as UIPuzzleUserSheet;
			// Null strings are written as empty strings, here and for every string field below, so
			// a null UIName comes back from DeserializeInner as "" rather than null.
			writer.Write((uIPuzzleUserSheet.UIName != null) ? uIPuzzleUserSheet.UIName : "");
			// The flag separates a null list from an empty one: null writes only false, an empty
			// list writes true then 0, and a list of two controls writes true, 2 and then both
			// controls.
			writer.Write(uIPuzzleUserSheet.ChildControls != null);
			if (uIPuzzleUserSheet.ChildControls != null)
			{
				writer.Write(uIPuzzleUserSheet.ChildControls.Count);
				foreach (Tomahawk.Runtime.Logic.UI.XUIControl xUIControl in uIPuzzleUserSheet.ChildControls)
				{
					// Children are written in list order, which DeserializeInner restores by
					// appending them in the same order.
					base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIControl>(writer, xUIControl);
				}
			}
			// Nested objects such as this PositioningInfo are delegated to SerializeObjectField,
			// and DeserializeObjectField with the same type argument reads them back at the
			// matching step.
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.Position);
			writer.Write((uIPuzzleUserSheet.EffectChannel != null) ? uIPuzzleUserSheet.EffectChannel : "");
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(writer, uIPuzzleUserSheet.FocusReferences);
			writer.Write(uIPuzzleUserSheet.CanHaveFocus);
			writer.Write((uIPuzzleUserSheet.BgImageTexture != null) ? uIPuzzleUserSheet.BgImageTexture : "");
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.BgImagePosition);
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.GroupTitlePosition);
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.GroupDescPosition);
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.GroupLockPosition);
			writer.Write((uIPuzzleUserSheet.GroupLockTexture != null) ? uIPuzzleUserSheet.GroupLockTexture : "");
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.PuzzleInfoPosition);
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.PuzzleListPosition);
			writer.Write((uIPuzzleUserSheet.GroupTitleStyle != null) ? uIPuzzleUserSheet.GroupTitleStyle : "");
			writer.Write((uIPuzzleUserSheet.GroupDescStyle != null) ? uIPuzzleUserSheet.GroupDescStyle : "");
			writer.Write((uIPuzzleUserSheet.PuzzleButtonStyle != null) ? uIPuzzleUserSheet.PuzzleButtonStyle : "");
			writer.Write((uIPuzzleUserSheet.PuzzleDescStyle != null) ? uIPuzzleUserSheet.PuzzleDescStyle : "");
			writer.Write((uIPuzzleUserSheet.PuzzleLockImage != null) ? uIPuzzleUserSheet.PuzzleLockImage : "");
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.PuzzleLockPosition);
			// DeserializeInner reads this value with ReadInt32, so the writer must emit a
			// four-byte integer here for the later fields to line up.
			writer.Write(uIPuzzleUserSheet.PuzzleButtonSeparation);
			writer.Write((uIPuzzleUserSheet.SilverIconTexture != null) ? uIPuzzleUserSheet.SilverIconTexture : "");
			writer.Write((uIPuzzleUserSheet.GoldenIconTexture != null) ? uIPuzzleUserSheet.GoldenIconTexture : "");
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.SolvedIconPosition);
			writer.Write((uIPuzzleUserSheet.LeyendTexture != null) ? uIPuzzleUserSheet.LeyendTexture : "");
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.LeyendPosition);
			writer.Write((uIPuzzleUserSheet.ListUpIcon != null) ? uIPuzzleUserSheet.ListUpIcon : "");
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.ListUpIconPosition);
			writer.Write((uIPuzzleUserSheet.ListDownIcon != null) ? uIPuzzleUserSheet.ListDownIcon : "");
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uIPuzzleUserSheet.ListDownIconPosition);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			// The same cast rule applies: a target of another type gives null, and the first
			// assignment throws.
			UIPuzzleUserSheet uIPuzzleUserSheet = targetObj as UIPuzzleUserSheet;
			// Because SerializeInner never writes null strings, every string field read here comes
			// back non-null, though it may be empty.
			uIPuzzleUserSheet.UIName = reader.ReadString();
			if (reader.ReadBoolean())
			{
				// A new list replaces any list the target already had, so deserializing into a
				// reused object does not merge children.
				uIPuzzleUserSheet.ChildControls = new SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();
				int num = reader.ReadInt32();
				// A count of zero or below leaves the fresh list empty; a count of 3 runs the loop
				// three times, each call consuming one child's bytes before the next.
				while (num > 0)
				{
					Tomahawk.Runtime.Logic.UI.XUIControl item = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIControl>(reader);
					uIPuzzleUserSheet.ChildControls.Add(item);
					num--;
				}
			}
			else
			{
				// A false flag sets ChildControls to null, mirroring a null list at write time.
				uIPuzzleUserSheet.ChildControls = null;
			}
			// Position is read first after the children because SerializeInner wrote it right
			// after the last child.
			uIPuzzleUserSheet.Position = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uIPuzzleUserSheet.EffectChannel = reader.ReadString();
			uIPuzzleUserSheet.FocusReferences = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(reader);
			uIPuzzleUserSheet.CanHaveFocus = reader.ReadBoolean();
			uIPuzzleUserSheet.BgImageTexture = reader.ReadString();
			uIPuzzleUserSheet.BgImagePosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uIPuzzleUserSheet.GroupTitlePosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uIPuzzleUserSheet.GroupDescPosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uIPuzzleUserSheet.GroupLockPosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uIPuzzleUserSheet.GroupLockTexture = reader.ReadString();
			uIPuzzleUserSheet.PuzzleInfoPosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uIPuzzleUserSheet.PuzzleListPosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uIPuzzleUserSheet.GroupTitleStyle = reader.ReadString();
			uIPuzzleUserSheet.GroupDescStyle = reader.ReadString();
			uIPuzzleUserSheet.PuzzleButtonStyle = reader.ReadString();
			uIPuzzleUserSheet.PuzzleDescStyle = reader.ReadString();
			uIPuzzleUserSheet.PuzzleLockImage = reader.ReadString();
			uIPuzzleUserSheet.PuzzleLockPosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			// Read as a four-byte integer between PuzzleLockPosition and SilverIconTexture,
			// matching its place in SerializeInner.
			uIPuzzleUserSheet.PuzzleButtonSeparation = reader.ReadInt32();
			uIPuzzleUserSheet.SilverIconTexture = reader.ReadString();
			uIPuzzleUserSheet.GoldenIconTexture = reader.ReadString();
			uIPuzzleUserSheet.SolvedIconPosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uIPuzzleUserSheet.LeyendTexture = reader.ReadString();
			uIPuzzleUserSheet.LeyendPosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uIPuzzleUserSheet.ListUpIcon = reader.ReadString();
			uIPuzzleUserSheet.ListUpIconPosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uIPuzzleUserSheet.ListDownIcon = reader.ReadString();
			uIPuzzleUserSheet.ListDownIconPosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
		}
	}
}
