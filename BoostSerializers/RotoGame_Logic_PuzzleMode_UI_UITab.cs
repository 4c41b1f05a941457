/*
 * Converts UITab objects to and from binary. SerializeInner writes the shared control fields, an
 * inline ImageComponent and a TextComponent, and DeserializeInner reads them back in the same
 * order into a supplied instance. The shared part (UIName, the flagged child list, Position,
 * EffectChannel, FocusReferences, CanHaveFocus) uses the same layout as the UIPuzzleUserSheet
 * serializer. SelectedImage is not delegated but written member by member as three strings, six
 * integers and an alpha value.
 */
using BoostSerializers;
using Microsoft.Xna.Framework;
using RotoGame;
using RotoGame.Logic.PuzzleMode.UI;
using System;
using Tomahawk.Runtime.Logic.UI.Components;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
	public class RotoGame_Logic_PuzzleMode_UI_UITab : BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "RotoGame.Logic.PuzzleMode.UI.UITab";
			}
		}

		public override string ShortTypeName
		{
			get
			{
				return "UITab";
			}
		}

		public override object CreateInstance()
		{
			return new UITab();
		}

		public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}

		public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
		{
			// Any argument that is not a UITab makes this null, and the next line then throws
			// NullReferenceException.
			UITab uITab = obj2Serialize as UITab;
			writer.Write((uITab.UIName != null) ? uITab.UIName : "");
			writer.Write(uITab.ChildControls != null);
			if (uITab.ChildControls != null)
			{
				writer.Write(uITab.ChildControls.Count);
				foreach (Tomahawk.Runtime.Logic.UI.XUIControl xUIControl in uITab.ChildControls)
				{
					base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIControl>(writer, xUIControl);
				}
			}
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uITab.Position);
			writer.Write((uITab.EffectChannel != null) ? uITab.EffectChannel : "");
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(writer, uITab.FocusReferences);
			writer.Write(uITab.CanHaveFocus);
			// Null texture, effect channel and pool names are written as "", so they deserialize
			// as empty strings.
			writer.Write((uITab.SelectedImage.textureAsset != null) ? uITab.SelectedImage.textureAsset : "");
			writer.Write((uITab.SelectedImage.effectChannel != null) ? uITab.SelectedImage.effectChannel : "");
			writer.Write((uITab.SelectedImage.ResourcePool != null) ? uITab.SelectedImage.ResourcePool : "");
			writer.Write(uITab.SelectedImage.SourceRectangle.X);
			writer.Write(uITab.SelectedImage.SourceRectangle.Y);
			writer.Write(uITab.SelectedImage.SourceRectangle.Width);
			writer.Write(uITab.SelectedImage.SourceRectangle.Height);
			// In XNA's Rectangle, Location is X and Y, so these two integers repeat the values
			// written just above; a rectangle at (10, 20) writes 10, 20, width, height, 10, 20.
			writer.Write(uITab.SelectedImage.SourceRectangle.Location.X);
			writer.Write(uITab.SelectedImage.SourceRectangle.Location.Y);
			// This value is read back with ReadByte, so the write must be a single byte for
			// TextComponent to start at the right offset.
			writer.Write(uITab.SelectedImage.Alpha);
			base.SerializeObjectField<TextComponent>(writer, uITab.TextComponent);
			base.SerializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, uITab.TextPosition);
		}

		public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
		{
			UITab uITab = targetObj as UITab;
			uITab.UIName = reader.ReadString();
			if (reader.ReadBoolean())
			{
				uITab.ChildControls = new SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();
				int num = reader.ReadInt32();
				while (num > 0)
				{
					Tomahawk.Runtime.Logic.UI.XUIControl item = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIControl>(reader);
					uITab.ChildControls.Add(item);
					num--;
				}
			}
			else
			{
				uITab.ChildControls = null;
			}
			uITab.Position = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
			uITab.EffectChannel = reader.ReadString();
			uITab.FocusReferences = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(reader);
			uITab.CanHaveFocus = reader.ReadBoolean();
			// ImageComponent is a value type, so it is assembled in a local and stored into the
			// tab as a whole at the end.
			ImageComponent selectedImage = default(ImageComponent);
			selectedImage.textureAsset = reader.ReadString();
			selectedImage.effectChannel = reader.ReadString();
			selectedImage.ResourcePool = reader.ReadString();
			Rectangle sourceRectangle = default(Rectangle);
			sourceRectangle.X = reader.ReadInt32();
			sourceRectangle.Y = reader.ReadInt32();
			sourceRectangle.Width = reader.ReadInt32();
			sourceRectangle.Height = reader.ReadInt32();
			Point location = default(Point);
			location.X = reader.ReadInt32();
			location.Y = reader.ReadInt32();
			// Assigning Location sets X and Y again from the second pair; because SerializeInner
			// wrote the same values twice, the rectangle ends up as written.
			sourceRectangle.Location = location;
			selectedImage.SourceRectangle = sourceRectangle;
			selectedImage.Alpha = reader.ReadByte();
			uITab.SelectedImage = selectedImage;
			uITab.TextComponent = base.DeserializeObjectField<TextComponent>(reader);
			uITab.TextPosition = base.DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
		}
	}
}
