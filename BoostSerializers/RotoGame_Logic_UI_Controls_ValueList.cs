/*
 * Turns a ValueList control into a flat binary record and rebuilds one from it. SerializeInner
 * writes the fields in a fixed order with an EndianBinaryWriter, and DeserializeInner reads them
 * back in the same order from an EndianBinaryReader into an instance such as the one
 * CreateInstance returns. Child controls, positioning data, focus references and text components
 * go through the base class's SerializeObjectField and DeserializeObjectField. Strings, the six
 * image components and the value list are written inline. The stream carries no field tags, so the
 * two methods must stay in step field for field.
 */
namespace BoostSerializers {
	using System;
	using System.Linq;
	using System.Reflection.Emit;
	using RotoGame.Logic.UI.Controls;
	using Tomahawk.Runtime.Logic.UI;
	using Tomahawk.Runtime.Logic.UI.Components;
	using Tomahawk.Serialization.SerialBoost.IO;
	using Tomahawk.Serialization.SerialBoost.Debugging;
	using Tomahawk.Serialization.SerialBoost;
	using Microsoft.Xna.Framework;

	/// <summary>
	/// TypeName, ShortTypeName and CreateInstance all refer to ValueList, so they must keep naming
	/// the same type.
	/// </summary>
	public class RotoGame_Logic_UI_Controls_ValueList : Tomahawk.Serialization.SerialBoost.BoostSerializer {

		public override string TypeName {
			get {
				return "RotoGame.Logic.UI.Controls.ValueList";
			}
		}

		public override string ShortTypeName {
			get {
				return "ValueList";
			}
		}

		/// <summary>
		/// Returns a fresh ValueList. DeserializeInner overwrites every field it reads, so
		/// constructor defaults for those fields do not survive a load.
		/// </summary>
		public override object CreateInstance() {
			return new ValueList();
		}

		/// <summary>
		/// Writes the same body as SerializeInner with nothing written before it.
		/// </summary>
		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer) {
			SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer) {
			// The as cast gives null for any other type, and the first member access then throws
			// NullReferenceException, so callers must pass a ValueList.
			ValueList target = obj2Serialize as ValueList;
			
			// Null strings are written as empty ones, so a null UIName comes back as an empty
			// string after a round trip. The same holds for every string written this way below.
			writer.Write(target.UIName != null ? target.UIName : "");
			// This is a presence flag. False marks a null list, and nothing more follows for it.
			// True is followed by the count and then each child, so an empty list (true, 0) stays
			// distinct from null.
			writer.Write(target.ChildControls != null);
			if(target.ChildControls != null) {
				writer.Write(target.ChildControls.Count);
				foreach(XUIControl current in target.ChildControls) {
					// Each child goes through the base class's object-field writer. The order here
					// is the order the children reappear in on load.
					base.SerializeObjectField<XUIControl>(writer, current);
				}
			}
			// Position, focus references and both text components are nested objects, handed to
			// the base writer in this fixed order.
			base.SerializeObjectField<XUIPlaceableControl.PositioningInfo>(writer, target.Position);
			writer.Write(target.EffectChannel != null ? target.EffectChannel : "");
			base.SerializeObjectField<XUIPlaceableControl.FocusReference>(writer, target.FocusReferences);
			writer.Write(target.CanHaveFocus);
			base.SerializeObjectField<TextComponent>(writer, target.TextComponent);
			base.SerializeObjectField<TextComponent>(writer, target.ValueTextComponent);
			// Six image components follow, each written as three strings, six Int32 values and the
			// alpha. The order is left unselected, left selected, left pressed, then right
			// unselected, right selected, right pressed, and DeserializeInner reads them back in
			// exactly this order.
			writer.Write(target.ImgLeftUnselected.textureAsset != null ? target.ImgLeftUnselected.textureAsset : "");
			writer.Write(target.ImgLeftUnselected.effectChannel != null ? target.ImgLeftUnselected.effectChannel : "");
			writer.Write(target.ImgLeftUnselected.ResourcePool != null ? target.ImgLeftUnselected.ResourcePool : "");
			writer.Write(target.ImgLeftUnselected.SourceRectangle.X);
			writer.Write(target.ImgLeftUnselected.SourceRectangle.Y);
			writer.Write(target.ImgLeftUnselected.SourceRectangle.Width);
			writer.Write(target.ImgLeftUnselected.SourceRectangle.Height);
			// Location of an XNA Rectangle is the point (X, Y), so these two values repeat X and
			// Y. For a rectangle at X 10, Y 20 with size 64 by 32, the record holds 10, 20, 64,
			// 32, 10, 20.
			writer.Write(target.ImgLeftUnselected.SourceRectangle.Location.X);
			writer.Write(target.ImgLeftUnselected.SourceRectangle.Location.Y);
			// Alpha is read back with ReadByte, so the Write overload used here must put exactly
			// one byte in the stream for the later fields to line up.
			writer.Write(target.ImgLeftUnselected.Alpha);
			writer.Write(target.ImgLeftSelected.textureAsset != null ? target.ImgLeftSelected.textureAsset : "");
			writer.Write(target.ImgLeftSelected.effectChannel != null ? target.ImgLeftSelected.effectChannel : "");
			writer.Write(target.ImgLeftSelected.ResourcePool != null ? target.ImgLeftSelected.ResourcePool : "");
			writer.Write(target.ImgLeftSelected.SourceRectangle.X);
			writer.Write(target.ImgLeftSelected.SourceRectangle.Y);
			writer.Write(target.ImgLeftSelected.SourceRectangle.Width);
			writer.Write(target.ImgLeftSelected.SourceRectangle.Height);
			writer.Write(target.ImgLeftSelected.SourceRectangle.Location.X);
			writer.Write(target.ImgLeftSelected.SourceRectangle.Location.Y);
			writer.Write(target.ImgLeftSelected.Alpha);
			writer.Write(target.ImgLeftPressed.textureAsset != null ? target.ImgLeftPressed.textureAsset : "");
			writer.Write(target.ImgLeftPressed.effectChannel != null ? target.ImgLeftPressed.effectChannel : "");
			writer.Write(target.ImgLeftPressed.ResourcePool != null ? target.ImgLeftPressed.ResourcePool : "");
			writer.Write(target.ImgLeftPressed.SourceRectangle.X);
			writer.Write(target.ImgLeftPressed.SourceRectangle.Y);
			writer.Write(target.ImgLeftPressed.SourceRectangle.Width);
			writer.Write(target.ImgLeftPressed.SourceRectangle.Height);
			writer.Write(target.ImgLeftPressed.SourceRectangle.Location.X);
			writer.Write(target.ImgLeftPressed.SourceRectangle.Location.Y);
			writer.Write(target.ImgLeftPressed.Alpha);
			writer.Write(target.ImgRightUnselected.textureAsset != null ? target.ImgRightUnselected.textureAsset : "");
			writer.Write(target.ImgRightUnselected.effectChannel != null ? target.ImgRightUnselected.effectChannel : "");
			writer.Write(target.ImgRightUnselected.ResourcePool != null ? target.ImgRightUnselected.ResourcePool : "");
			writer.Write(target.ImgRightUnselected.SourceRectangle.X);
			writer.Write(target.ImgRightUnselected.SourceRectangle.Y);
			writer.Write(target.ImgRightUnselected.SourceRectangle.Width);
			writer.Write(target.ImgRightUnselected.SourceRectangle.Height);
			writer.Write(target.ImgRightUnselected.SourceRectangle.Location.X);
			writer.Write(target.ImgRightUnselected.SourceRectangle.Location.Y);
			writer.Write(target.ImgRightUnselected.Alpha);
			writer.Write(target.ImgRightSelected.textureAsset != null ? target.ImgRightSelected.textureAsset : "");
			writer.Write(target.ImgRightSelected.effectChannel != null ? target.ImgRightSelected.effectChannel : "");
			writer.Write(target.ImgRightSelected.ResourcePool != null ? target.ImgRightSelected.ResourcePool : "");
			writer.Write(target.ImgRightSelected.SourceRectangle.X);
			writer.Write(target.ImgRightSelected.SourceRectangle.Y);
			writer.Write(target.ImgRightSelected.SourceRectangle.Width);
			writer.Write(target.ImgRightSelected.SourceRectangle.Height);
			writer.Write(target.ImgRightSelected.SourceRectangle.Location.X);
			writer.Write(target.ImgRightSelected.SourceRectangle.Location.Y);
			writer.Write(target.ImgRightSelected.Alpha);
			writer.Write(target.ImgRightPressed.textureAsset != null ? target.ImgRightPressed.textureAsset : "");
			writer.Write(target.ImgRightPressed.effectChannel != null ? target.ImgRightPressed.effectChannel : "");
			writer.Write(target.ImgRightPressed.ResourcePool != null ? target.ImgRightPressed.ResourcePool : "");
			writer.Write(target.ImgRightPressed.SourceRectangle.X);
			writer.Write(target.ImgRightPressed.SourceRectangle.Y);
			writer.Write(target.ImgRightPressed.SourceRectangle.Width);
			writer.Write(target.ImgRightPressed.SourceRectangle.Height);
			writer.Write(target.ImgRightPressed.SourceRectangle.Location.X);
			writer.Write(target.ImgRightPressed.SourceRectangle.Location.Y);
			writer.Write(target.ImgRightPressed.Alpha);
			// The value list uses the same flag, count and items layout as the child list. Its
			// items are plain strings, and null items become empty strings.
			writer.Write(target.Values != null);
			if(target.Values != null) {
				writer.Write(target.Values.Count);
				foreach(string current2 in target.Values) {
					writer.Write(current2 != null ? current2 : "");
				}
			}
			// ButtonSize takes the same nested-object path as Position.
			base.SerializeObjectField<XUIPlaceableControl.PositioningInfo>(writer, target.ButtonSize);
			// TextVAling is read back as Int32 and CaptionWidthFactor as Single, and these two
			// values close the record.
			writer.Write(target.TextVAling);
			writer.Write(target.CaptionWidthFactor);
		}

		/// <summary>
		/// Fills an existing ValueList by reading each field in the order SerializeInner wrote it.
		/// Reading one value too many or too few shifts every later value.
		/// </summary>
		public override void DeserializeInner(EndianBinaryReader reader, object targetObj) {
			ValueList target = targetObj as ValueList;
			
			// A UIName that was null when written arrives here as an empty string, not null.
			target.UIName = reader.ReadString();
			bool flag = reader.ReadBoolean();
			if(flag) {
				target.ChildControls = new SerializableList<XUIControl>();
				int num = reader.ReadInt32();
				// The post-decrement runs the body exactly num times. A count of 3 reads three
				// children, with num at 3, 2 and 1 in the tests; a count of zero or below reads
				// none.
				while(num-- > 0) {
					XUIControl item = base.DeserializeObjectField<XUIControl>(reader);
					target.ChildControls.Add(item);
				}
			} else {
				// A false flag restores null rather than an empty list, matching what was written.
				target.ChildControls = null;
			}
			target.Position = base.DeserializeObjectField<XUIPlaceableControl.PositioningInfo>(reader);
			target.EffectChannel = reader.ReadString();
			target.FocusReferences = base.DeserializeObjectField<XUIPlaceableControl.FocusReference>(reader);
			target.CanHaveFocus = reader.ReadBoolean();
			target.TextComponent = base.DeserializeObjectField<TextComponent>(reader);
			target.ValueTextComponent = base.DeserializeObjectField<TextComponent>(reader);
			// Setting fields on default(ImageComponent) only works for a value type. So each
			// component is filled in a local copy and stored on the control in one assignment.
			ImageComponent imgLeftUnselected = default(ImageComponent);
			imgLeftUnselected.textureAsset = reader.ReadString();
			imgLeftUnselected.effectChannel = reader.ReadString();
			imgLeftUnselected.ResourcePool = reader.ReadString();
			// The source rectangle is also rebuilt as a local struct, filled from four Int32
			// reads.
			Microsoft.Xna.Framework.Rectangle sourceRectangle = default(Microsoft.Xna.Framework.Rectangle);
			sourceRectangle.X = reader.ReadInt32();
			sourceRectangle.Y = reader.ReadInt32();
			sourceRectangle.Width = reader.ReadInt32();
			sourceRectangle.Height = reader.ReadInt32();
			Microsoft.Xna.Framework.Point location = default(Microsoft.Xna.Framework.Point);
			location.X = reader.ReadInt32();
			location.Y = reader.ReadInt32();
			// Setting Location replaces X and Y with the fifth and sixth Int32 read, so those two
			// values win over the first two. With a record of 10, 20, 64, 32, 10, 20 the result is
			// X 10, Y 20.
			sourceRectangle.Location = location;
			imgLeftUnselected.SourceRectangle = sourceRectangle;
			// One byte is read per alpha, so the writer must produce a single-byte alpha.
			imgLeftUnselected.Alpha = reader.ReadByte();
			// Only this assignment stores the component on the control. The five image blocks
			// below repeat these steps with their own locals.
			target.ImgLeftUnselected = imgLeftUnselected;
			ImageComponent imgLeftSelected = default(ImageComponent);
			imgLeftSelected.textureAsset = reader.ReadString();
			imgLeftSelected.effectChannel = reader.ReadString();
			imgLeftSelected.ResourcePool = reader.ReadString();
			Microsoft.Xna.Framework.Rectangle sourceRectangle2 = default(Microsoft.Xna.Framework.Rectangle);
			sourceRectangle2.X = reader.ReadInt32();
			sourceRectangle2.Y = reader.ReadInt32();
			sourceRectangle2.Width = reader.ReadInt32();
			sourceRectangle2.Height = reader.ReadInt32();
			Microsoft.Xna.Framework.Point location2 = default(Microsoft.Xna.Framework.Point);
			location2.X = reader.ReadInt32();
			location2.Y = reader.ReadInt32();
			sourceRectangle2.Location = location2;
			imgLeftSelected.SourceRectangle = sourceRectangle2;
			imgLeftSelected.Alpha = reader.ReadByte();
			target.ImgLeftSelected = imgLeftSelected;
			ImageComponent imgLeftPressed = default(ImageComponent);
			imgLeftPressed.textureAsset = reader.ReadString();
			imgLeftPressed.effectChannel = reader.ReadString();
			imgLeftPressed.ResourcePool = reader.ReadString();
			Microsoft.Xna.Framework.Rectangle sourceRectangle3 = default(Microsoft.Xna.Framework.Rectangle);
			sourceRectangle3.X = reader.ReadInt32();
			sourceRectangle3.Y = reader.ReadInt32();
			sourceRectangle3.Width = reader.ReadInt32();
			sourceRectangle3.Height = reader.ReadInt32();
			Microsoft.Xna.Framework.Point location3 = default(Microsoft.Xna.Framework.Point);
			location3.X = reader.ReadInt32();
			location3.Y = reader.ReadInt32();
			sourceRectangle3.Location = location3;
			imgLeftPressed.SourceRectangle = sourceRectangle3;
			imgLeftPressed.Alpha = reader.ReadByte();
			target.ImgLeftPressed = imgLeftPressed;
			ImageComponent imgRightUnselected = default(ImageComponent);
			imgRightUnselected.textureAsset = reader.ReadString();
			imgRightUnselected.effectChannel = reader.ReadString();
			imgRightUnselected.ResourcePool = reader.ReadString();
			Microsoft.Xna.Framework.Rectangle sourceRectangle4 = default(Microsoft.Xna.Framework.Rectangle);
			sourceRectangle4.X = reader.ReadInt32();
			sourceRectangle4.Y = reader.ReadInt32();
			sourceRectangle4.Width = reader.ReadInt32();
			sourceRectangle4.Height = reader.ReadInt32();
			Microsoft.Xna.Framework.Point location4 = default(Microsoft.Xna.Framework.Point);
			location4.X = reader.ReadInt32();
			location4.Y = reader.ReadInt32();
			sourceRectangle4.Location = location4;
			imgRightUnselected.SourceRectangle = sourceRectangle4;
			imgRightUnselected.Alpha = reader.ReadByte();
			target.ImgRightUnselected = imgRightUnselected;
			ImageComponent imgRightSelected = default(ImageComponent);
			imgRightSelected.textureAsset = reader.ReadString();
			imgRightSelected.effectChannel = reader.ReadString();
			imgRightSelected.ResourcePool = reader.ReadString();
			Microsoft.Xna.Framework.Rectangle sourceRectangle5 = default(Microsoft.Xna.Framework.Rectangle);
			sourceRectangle5.X = reader.ReadInt32();
			sourceRectangle5.Y = reader.ReadInt32();
			sourceRectangle5.Width = reader.ReadInt32();
			sourceRectangle5.Height = reader.ReadInt32();
			Microsoft.Xna.Framework.Point location5 = default(Microsoft.Xna.Framework.Point);
			location5.X = reader.ReadInt32();
			location5.Y = reader.ReadInt32();
			sourceRectangle5.Location = location5;
			imgRightSelected.SourceRectangle = sourceRectangle5;
			imgRightSelected.Alpha = reader.ReadByte();
			target.ImgRightSelected = imgRightSelected;
			ImageComponent imgRightPressed = default(ImageComponent);
			imgRightPressed.textureAsset = reader.ReadString();
			imgRightPressed.effectChannel = reader.ReadString();
			imgRightPressed.ResourcePool = reader.ReadString();
			Microsoft.Xna.Framework.Rectangle sourceRectangle6 = default(Microsoft.Xna.Framework.Rectangle);
			sourceRectangle6.X = reader.ReadInt32();
			sourceRectangle6.Y = reader.ReadInt32();
			sourceRectangle6.Width = reader.ReadInt32();
			sourceRectangle6.Height = reader.ReadInt32();
			Microsoft.Xna.Framework.Point location6 = default(Microsoft.Xna.Framework.Point);
			location6.X = reader.ReadInt32();
			location6.Y = reader.ReadInt32();
			sourceRectangle6.Location = location6;
			imgRightPressed.SourceRectangle = sourceRectangle6;
			imgRightPressed.Alpha = reader.ReadByte();
			target.ImgRightPressed = imgRightPressed;
			// For the value list, a false flag restores null. A true flag is followed by an Int32
			// count and that many strings, each added in stream order.
			bool flag8 = reader.ReadBoolean();
			if(flag8) {
				target.Values = new SerializableList<string>();
				int num2 = reader.ReadInt32();
				while(num2-- > 0) {
					string item2 = reader.ReadString();
					target.Values.Add(item2);
				}
			} else {
				target.Values = null;
			}
			// ButtonSize comes back through the base object-field reader, mirroring the writer.
			target.ButtonSize = base.DeserializeObjectField<XUIPlaceableControl.PositioningInfo>(reader);
			// TextVAling and CaptionWidthFactor are the last two values of the record, read as
			// Int32 and Single.
			target.TextVAling = reader.ReadInt32();
			target.CaptionWidthFactor = reader.ReadSingle();
		}

	}

}
