/*
 * Writes an XUIImage to a binary stream and reads it back in one fixed field order. Serialize goes
 * straight to SerializeInner, and DeserializeInner reads the same fields in the same sequence into
 * the target. The record is the shared control prefix (name and optional child list), then
 * position, effect channel, focus references and the focus flag, then one image block. Any write
 * moved or added without the matching read misaligns every field after it.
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
	public class Tomahawk_Runtime_Logic_UI_XUIImage : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Logic.UI.XUIImage";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "XUIImage";
			}
		}

		public override object CreateInstance()
		{
			return new XUIImage();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			// An object of another type makes the as cast return null, so the first member access
			// throws.
			XUIImage xuiimage = obj2Serialize as XUIImage;
			writer.Write((xuiimage.UIName != null) ? xuiimage.UIName : "");
			writer.Write(xuiimage.ChildControls != null);
			if (xuiimage.ChildControls != null)
			{
				writer.Write(xuiimage.ChildControls.Count);
				using (List<XUIControl>.Enumerator enumerator = xuiimage.ChildControls.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						XUIControl childControl = enumerator.Current;
						base.SerializeObjectField<XUIControl>(writer, childControl);
					}
				}
			}
			// Placement and focus data follow the control fields in the same order the button and
			// label serializers use.
			base.SerializeObjectField<XUIPlaceableControl.PositioningInfo>(writer, xuiimage.Position);
			writer.Write((xuiimage.EffectChannel != null) ? xuiimage.EffectChannel : "");
			base.SerializeObjectField<XUIPlaceableControl.FocusReference>(writer, xuiimage.FocusReferences);
			writer.Write(xuiimage.CanHaveFocus);
			writer.Write((xuiimage.Image.textureAsset != null) ? xuiimage.Image.textureAsset : "");
			writer.Write((xuiimage.Image.effectChannel != null) ? xuiimage.Image.effectChannel : "");
			writer.Write((xuiimage.Image.ResourcePool != null) ? xuiimage.Image.ResourcePool : "");
			// The rectangle takes six ints. For X 5, Y 8, Width 32 and Height 16 it writes 5, 8,
			// 32, 16, 5, 8, since Location is the point made from X and Y.
			writer.Write(xuiimage.Image.SourceRectangle.X);
			writer.Write(xuiimage.Image.SourceRectangle.Y);
			writer.Write(xuiimage.Image.SourceRectangle.Width);
			writer.Write(xuiimage.Image.SourceRectangle.Height);
			writer.Write(xuiimage.Image.SourceRectangle.Location.X);
			writer.Write(xuiimage.Image.SourceRectangle.Location.Y);
			// Read back with ReadByte, so this must occupy exactly one byte.
			writer.Write(xuiimage.Image.Alpha);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			XUIImage xuiimage = targetObj as XUIImage;
			xuiimage.UIName = reader.ReadString();
			// False means ChildControls was null when written; true is followed by a count and
			// that many children.
			if (reader.ReadBoolean())
			{
				xuiimage.ChildControls = new SerializableList<XUIControl>();
				// A count of 2 runs the loop with num at 2 and 1; zero or a negative count leaves
				// the new list empty.
				int num = reader.ReadInt32();
				while (num-- > 0)
				{
					XUIControl item = base.DeserializeObjectField<XUIControl>(reader);
					xuiimage.ChildControls.Add(item);
				}
			}
			else
			{
				xuiimage.ChildControls = null;
			}
			xuiimage.Position = base.DeserializeObjectField<XUIPlaceableControl.PositioningInfo>(reader);
			xuiimage.EffectChannel = reader.ReadString();
			xuiimage.FocusReferences = base.DeserializeObjectField<XUIPlaceableControl.FocusReference>(reader);
			xuiimage.CanHaveFocus = reader.ReadBoolean();
			// The image is filled in a local and assigned to the control in one step at the end.
			ImageComponent image = default(ImageComponent);
			image.textureAsset = reader.ReadString();
			image.effectChannel = reader.ReadString();
			image.ResourcePool = reader.ReadString();
			Rectangle sourceRectangle = default(Rectangle);
			sourceRectangle.X = reader.ReadInt32();
			sourceRectangle.Y = reader.ReadInt32();
			sourceRectangle.Width = reader.ReadInt32();
			sourceRectangle.Height = reader.ReadInt32();
			Point location = default(Point);
			location.X = reader.ReadInt32();
			location.Y = reader.ReadInt32();
			// Setting Location sets X and Y again from the last two ints read, which for data
			// written above equal the first two.
			sourceRectangle.Location = location;
			image.SourceRectangle = sourceRectangle;
			image.Alpha = reader.ReadByte();
			xuiimage.Image = image;
		}
	}
}
