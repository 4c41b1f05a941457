/*
 * Writes an XUILabel to a binary stream and reads it back in one fixed order that both methods
 * must keep in step. Serialize delegates to SerializeInner, and DeserializeInner fills the target
 * field by field in the same sequence. The layout is the shared control prefix, then position,
 * effect channel, focus references and focus flag, then one image block, and finally the text
 * component. It matches the XUIImage record up to the image, with the text component added after
 * it.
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
	public class Tomahawk_Runtime_Logic_UI_XUILabel : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Logic.UI.XUILabel";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "XUILabel";
			}
		}

		public override object CreateInstance()
		{
			return new XUILabel();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			// An object of another type turns into null here, and the next line then throws.
			XUILabel xuilabel = obj2Serialize as XUILabel;
			// Null strings are stored as empty ones throughout, so they come back as "" rather
			// than null.
			writer.Write((xuilabel.UIName != null) ? xuilabel.UIName : "");
			writer.Write(xuilabel.ChildControls != null);
			// Only a non-null list writes its count and children; the preceding flag tells the
			// reader whether to expect them.
			if (xuilabel.ChildControls != null)
			{
				writer.Write(xuilabel.ChildControls.Count);
				using (List<XUIControl>.Enumerator enumerator = xuilabel.ChildControls.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						XUIControl childControl = enumerator.Current;
						base.SerializeObjectField<XUIControl>(writer, childControl);
					}
				}
			}
			base.SerializeObjectField<XUIPlaceableControl.PositioningInfo>(writer, xuilabel.Position);
			writer.Write((xuilabel.EffectChannel != null) ? xuilabel.EffectChannel : "");
			base.SerializeObjectField<XUIPlaceableControl.FocusReference>(writer, xuilabel.FocusReferences);
			writer.Write(xuilabel.CanHaveFocus);
			writer.Write((xuilabel.ImageComponent.textureAsset != null) ? xuilabel.ImageComponent.textureAsset : "");
			writer.Write((xuilabel.ImageComponent.effectChannel != null) ? xuilabel.ImageComponent.effectChannel : "");
			writer.Write((xuilabel.ImageComponent.ResourcePool != null) ? xuilabel.ImageComponent.ResourcePool : "");
			// X, Y, Width and Height are written, then Location.X and Location.Y, which repeat X
			// and Y: a rectangle at 12, 4 sized 100 by 20 writes 12, 4, 100, 20, 12, 4.
			writer.Write(xuilabel.ImageComponent.SourceRectangle.X);
			writer.Write(xuilabel.ImageComponent.SourceRectangle.Y);
			writer.Write(xuilabel.ImageComponent.SourceRectangle.Width);
			writer.Write(xuilabel.ImageComponent.SourceRectangle.Height);
			writer.Write(xuilabel.ImageComponent.SourceRectangle.Location.X);
			writer.Write(xuilabel.ImageComponent.SourceRectangle.Location.Y);
			// The reader takes this as a single byte with ReadByte.
			writer.Write(xuilabel.ImageComponent.Alpha);
			// The text component is the last field of a label record, and its layout comes from
			// SerializeObjectField.
			base.SerializeObjectField<TextComponent>(writer, xuilabel.TextComponent);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			XUILabel xuilabel = targetObj as XUILabel;
			xuilabel.UIName = reader.ReadString();
			// A false flag leads to the else branch, which sets the list to null so a null list
			// round-trips as null.
			if (reader.ReadBoolean())
			{
				xuilabel.ChildControls = new SerializableList<XUIControl>();
				// Each loop pass reads one child through DeserializeObjectField; a count of 0
				// gives an empty, non-null list.
				int num = reader.ReadInt32();
				while (num-- > 0)
				{
					XUIControl item = base.DeserializeObjectField<XUIControl>(reader);
					xuilabel.ChildControls.Add(item);
				}
			}
			else
			{
				xuilabel.ChildControls = null;
			}
			xuilabel.Position = base.DeserializeObjectField<XUIPlaceableControl.PositioningInfo>(reader);
			xuilabel.EffectChannel = reader.ReadString();
			xuilabel.FocusReferences = base.DeserializeObjectField<XUIPlaceableControl.FocusReference>(reader);
			xuilabel.CanHaveFocus = reader.ReadBoolean();
			// The image component is assembled in a local and assigned once all of its fields have
			// been read.
			ImageComponent imageComponent = default(ImageComponent);
			imageComponent.textureAsset = reader.ReadString();
			imageComponent.effectChannel = reader.ReadString();
			imageComponent.ResourcePool = reader.ReadString();
			Rectangle sourceRectangle = default(Rectangle);
			sourceRectangle.X = reader.ReadInt32();
			sourceRectangle.Y = reader.ReadInt32();
			sourceRectangle.Width = reader.ReadInt32();
			sourceRectangle.Height = reader.ReadInt32();
			Point location = default(Point);
			location.X = reader.ReadInt32();
			location.Y = reader.ReadInt32();
			// The Location assignment sets X and Y again from the last pair read, so only that
			// pair ends up in the rectangle.
			sourceRectangle.Location = location;
			imageComponent.SourceRectangle = sourceRectangle;
			imageComponent.Alpha = reader.ReadByte();
			xuilabel.ImageComponent = imageComponent;
			xuilabel.TextComponent = base.DeserializeObjectField<TextComponent>(reader);
		}
	}
}
