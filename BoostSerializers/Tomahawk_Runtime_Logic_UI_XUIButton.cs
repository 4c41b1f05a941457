/*
 * Writes an XUIButton to a binary stream and reads it back, field by field, in one fixed order
 * that both directions must share. Serialize hands straight to SerializeInner, and
 * DeserializeInner fills a target object, such as one from CreateInstance, by reading the same
 * fields in the same sequence. The record starts with the same name and child-list fields the
 * XUIControl serializer writes. Placement and focus data follow, then three image blocks, the text
 * component and the animation settings. Adding, removing or reordering a write without the
 * matching read shifts every later field into the wrong member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Logic.UI.Components;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class Tomahawk_Runtime_Logic_UI_XUIButton : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Logic.UI.XUIButton";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "XUIButton";
			}
		}

		public override object CreateInstance()
		{
			return new XUIButton();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			// The as cast gives null for any object that is not an XUIButton, and the first member
			// access below then throws a NullReferenceException.
			XUIButton xuibutton = obj2Serialize as XUIButton;
			// Null strings are written as empty ones, so a null UIName reads back as "" rather
			// than null; the same holds for every string field in this method.
			writer.Write((xuibutton.UIName != null) ? xuibutton.UIName : "");
			// The presence flag comes before the count so that null and empty stay distinct: a
			// null list writes only false, while an empty list writes true and then a count of 0.
			writer.Write(xuibutton.ChildControls != null);
			if (xuibutton.ChildControls != null)
			{
				writer.Write(xuibutton.ChildControls.Count);
				using (List<XUIControl>.Enumerator enumerator = xuibutton.ChildControls.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						XUIControl childControl = enumerator.Current;
						base.SerializeObjectField<XUIControl>(writer, childControl);
					}
				}
			}
			// Position, focus references and the text component go through SerializeObjectField,
			// so their byte layout is decided there, not here.
			base.SerializeObjectField<XUIPlaceableControl.PositioningInfo>(writer, xuibutton.Position);
			writer.Write((xuibutton.EffectChannel != null) ? xuibutton.EffectChannel : "");
			base.SerializeObjectField<XUIPlaceableControl.FocusReference>(writer, xuibutton.FocusReferences);
			writer.Write(xuibutton.CanHaveFocus);
			writer.Write((xuibutton.ImageUnselected.textureAsset != null) ? xuibutton.ImageUnselected.textureAsset : "");
			writer.Write((xuibutton.ImageUnselected.effectChannel != null) ? xuibutton.ImageUnselected.effectChannel : "");
			writer.Write((xuibutton.ImageUnselected.ResourcePool != null) ? xuibutton.ImageUnselected.ResourcePool : "");
			// Each image block is three strings, six 32-bit ints and the alpha. A source rectangle
			// with X 10, Y 20, Width 64 and Height 32 writes 10, 20, 64, 32, 10, 20, because
			// Location is the point made from X and Y.
			writer.Write(xuibutton.ImageUnselected.SourceRectangle.X);
			writer.Write(xuibutton.ImageUnselected.SourceRectangle.Y);
			writer.Write(xuibutton.ImageUnselected.SourceRectangle.Width);
			writer.Write(xuibutton.ImageUnselected.SourceRectangle.Height);
			writer.Write(xuibutton.ImageUnselected.SourceRectangle.Location.X);
			writer.Write(xuibutton.ImageUnselected.SourceRectangle.Location.Y);
			// Alpha is read back with ReadByte, so the write here has to take exactly one byte for
			// the fields after it to line up.
			writer.Write(xuibutton.ImageUnselected.Alpha);
			// The selected and pressed blocks repeat the unselected layout exactly, and the reader
			// expects the order unselected, selected, pressed.
			writer.Write((xuibutton.ImageSelected.textureAsset != null) ? xuibutton.ImageSelected.textureAsset : "");
			writer.Write((xuibutton.ImageSelected.effectChannel != null) ? xuibutton.ImageSelected.effectChannel : "");
			writer.Write((xuibutton.ImageSelected.ResourcePool != null) ? xuibutton.ImageSelected.ResourcePool : "");
			writer.Write(xuibutton.ImageSelected.SourceRectangle.X);
			writer.Write(xuibutton.ImageSelected.SourceRectangle.Y);
			writer.Write(xuibutton.ImageSelected.SourceRectangle.Width);
			writer.Write(xuibutton.ImageSelected.SourceRectangle.Height);
			writer.Write(xuibutton.ImageSelected.SourceRectangle.Location.X);
			writer.Write(xuibutton.ImageSelected.SourceRectangle.Location.Y);
			writer.Write(xuibutton.ImageSelected.Alpha);
			writer.Write((xuibutton.ImagePressed.textureAsset != null) ? xuibutton.ImagePressed.textureAsset : "");
			writer.Write((xuibutton.ImagePressed.effectChannel != null) ? xuibutton.ImagePressed.effectChannel : "");
			writer.Write((xuibutton.ImagePressed.ResourcePool != null) ? xuibutton.ImagePressed.ResourcePool : "");
			writer.Write(xuibutton.ImagePressed.SourceRectangle.X);
			writer.Write(xuibutton.ImagePressed.SourceRectangle.Y);
			writer.Write(xuibutton.ImagePressed.SourceRectangle.Width);
			writer.Write(xuibutton.ImagePressed.SourceRectangle.Height);
			writer.Write(xuibutton.ImagePressed.SourceRectangle.Location.X);
			writer.Write(xuibutton.ImagePressed.SourceRectangle.Location.Y);
			writer.Write(xuibutton.ImagePressed.Alpha);
			base.SerializeObjectField<TextComponent>(writer, xuibutton.TextComponent);
			writer.Write(xuibutton.AnimateOnSelect);
			// Read back with ReadSingle, so this is a four-byte float and the last field of a
			// button record.
			writer.Write(xuibutton.AnimationDuration);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			XUIButton xuibutton = targetObj as XUIButton;
			xuibutton.UIName = reader.ReadString();
			// A false flag means the list was null when written, so the else branch sets it to
			// null instead of keeping whatever the target already held.
			if (reader.ReadBoolean())
			{
				xuibutton.ChildControls = new SerializableList<XUIControl>();
				// The post-decrement loop runs once per child: a count of 3 runs with num at 3, 2
				// and 1 and stops at 0, and a zero or negative count adds nothing.
				int num = reader.ReadInt32();
				while (num-- > 0)
				{
					XUIControl item = base.DeserializeObjectField<XUIControl>(reader);
					xuibutton.ChildControls.Add(item);
				}
			}
			else
			{
				xuibutton.ChildControls = null;
			}
			xuibutton.Position = base.DeserializeObjectField<XUIPlaceableControl.PositioningInfo>(reader);
			xuibutton.EffectChannel = reader.ReadString();
			xuibutton.FocusReferences = base.DeserializeObjectField<XUIPlaceableControl.FocusReference>(reader);
			xuibutton.CanHaveFocus = reader.ReadBoolean();
			// The image is built in a local and assigned whole afterwards, so the three strings,
			// rectangle and alpha reach the button in one step.
			ImageComponent imageUnselected = default(ImageComponent);
			imageUnselected.textureAsset = reader.ReadString();
			imageUnselected.effectChannel = reader.ReadString();
			imageUnselected.ResourcePool = reader.ReadString();
			Rectangle sourceRectangle = default(Rectangle);
			sourceRectangle.X = reader.ReadInt32();
			sourceRectangle.Y = reader.ReadInt32();
			sourceRectangle.Width = reader.ReadInt32();
			sourceRectangle.Height = reader.ReadInt32();
			// Assigning Location after the four ints sets X and Y again from the second pair. For
			// a record written by SerializeInner, both pairs hold the same values.
			Point location = default(Point);
			location.X = reader.ReadInt32();
			location.Y = reader.ReadInt32();
			sourceRectangle.Location = location;
			imageUnselected.SourceRectangle = sourceRectangle;
			imageUnselected.Alpha = reader.ReadByte();
			xuibutton.ImageUnselected = imageUnselected;
			ImageComponent imageSelected = default(ImageComponent);
			imageSelected.textureAsset = reader.ReadString();
			imageSelected.effectChannel = reader.ReadString();
			imageSelected.ResourcePool = reader.ReadString();
			Rectangle sourceRectangle2 = default(Rectangle);
			sourceRectangle2.X = reader.ReadInt32();
			sourceRectangle2.Y = reader.ReadInt32();
			sourceRectangle2.Width = reader.ReadInt32();
			sourceRectangle2.Height = reader.ReadInt32();
			Point location2 = default(Point);
			location2.X = reader.ReadInt32();
			location2.Y = reader.ReadInt32();
			sourceRectangle2.Location = location2;
			imageSelected.SourceRectangle = sourceRectangle2;
			imageSelected.Alpha = reader.ReadByte();
			xuibutton.ImageSelected = imageSelected;
			ImageComponent imagePressed = default(ImageComponent);
			imagePressed.textureAsset = reader.ReadString();
			imagePressed.effectChannel = reader.ReadString();
			imagePressed.ResourcePool = reader.ReadString();
			Rectangle sourceRectangle3 = default(Rectangle);
			sourceRectangle3.X = reader.ReadInt32();
			sourceRectangle3.Y = reader.ReadInt32();
			sourceRectangle3.Width = reader.ReadInt32();
			sourceRectangle3.Height = reader.ReadInt32();
			Point location3 = default(Point);
			location3.X = reader.ReadInt32();
			location3.Y = reader.ReadInt32();
			sourceRectangle3.Location = location3;
			imagePressed.SourceRectangle = sourceRectangle3;
			imagePressed.Alpha = reader.ReadByte();
			xuibutton.ImagePressed = imagePressed;
			// The text component is read after all three images, matching the write order, and the
			// two animation fields follow it.
			xuibutton.TextComponent = base.DeserializeObjectField<TextComponent>(reader);
			xuibutton.AnimateOnSelect = reader.ReadBoolean();
			xuibutton.AnimationDuration = reader.ReadSingle();
		}
	}
}
