/*
 * Converts a RotoGame slider control to and from the SerialBoost binary stream, value by value,
 * with no tags between values. SerializeInner writes the name, an optional child control list,
 * placement and focus data, a text component, nine image components flattened inline, then the
 * value range, button size and two integer settings. DeserializeInner reads the same values back
 * in that exact order into a Slider instance, such as one from CreateInstance. Serialize forwards
 * to SerializeInner, and nested objects go through SerializeObjectField and
 * DeserializeObjectField. Because stream position is the only key, both methods must change
 * together.
 */
using System;

namespace BoostSerializers
{
    public class RotoGame_Logic_UI_Controls_Slider : Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        public override string TypeName
        {
            get { return "RotoGame.Logic.UI.Controls.Slider"; }
        }

        public override string ShortTypeName
        {
            get { return "Slider"; }
        }

        /// <summary>
        /// Returns an empty Slider whose fields DeserializeInner then overwrites one by one.
        /// </summary>
        public override object CreateInstance()
        {
            return new RotoGame.Logic.UI.Controls.Slider();
        }

        /// <summary>
        /// Serialize and SerializeInner write the same bytes, since the first only calls the
        /// override below.
        /// </summary>
        public override void Serialize(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }

        /// <summary>
        /// The order of these writes is the format: each Write is matched by a read of the same
        /// type at the same position in DeserializeInner. Adding, removing or reordering a value
        /// needs the same edit there, and data written before such a change would then be misread.
        /// </summary>
        public override void SerializeInner(object obj2Serialize, Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            // The as cast gives null for any other type and the first member access then throws,
            // so the caller must pass a Slider.
            RotoGame.Logic.UI.Controls.Slider serializable = obj2Serialize as RotoGame.Logic.UI.Controls.Slider;
            // Null and empty names are both written as an empty string, so a null UIName is read
            // back as an empty string.
            writer.Write(System.String.IsNullOrEmpty(serializable.UIName) ? "" : serializable.UIName);
            // The list is a bool flag, then, only when true, an int32 count and each control as an
            // object field; for example a list of two controls writes true, 2, control, control,
            // while a null list writes just false.
            writer.Write(serializable.ChildControls != null);
            if (serializable.ChildControls != null)
            {
                writer.Write(serializable.ChildControls.Count);
                foreach (Tomahawk.Runtime.Logic.UI.XUIControl var in serializable.ChildControls)
                    SerializeObjectField(writer, var);
            }
            // Position, FocusReferences and TextComponent are nested objects whose bytes come from
            // SerializeObjectField, not from this method.
            SerializeObjectField(writer, serializable.Position);
            writer.Write(System.String.IsNullOrEmpty(serializable.EffectChannel) ? "" : serializable.EffectChannel);
            SerializeObjectField(writer, serializable.FocusReferences);
            // CanHaveFocus is a single bool, read back with ReadBoolean.
            writer.Write(serializable.CanHaveFocus);
            SerializeObjectField(writer, serializable.TextComponent);
            // Each image component is flattened inline with no presence flag: three strings
            // (texture asset, effect channel, resource pool, empty for null), six int32s for the
            // source rectangle and its location, then Alpha.
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLine.textureAsset) ? "" : serializable.ImgLine.textureAsset);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLine.effectChannel) ? "" : serializable.ImgLine.effectChannel);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLine.ResourcePool) ? "" : serializable.ImgLine.ResourcePool);
            writer.Write(serializable.ImgLine.SourceRectangle.X);
            writer.Write(serializable.ImgLine.SourceRectangle.Y);
            writer.Write(serializable.ImgLine.SourceRectangle.Width);
            writer.Write(serializable.ImgLine.SourceRectangle.Height);
            // In XNA a Rectangle's Location is the point (X, Y), so these two ints repeat the
            // first two, yet the reader still consumes all six ints of the block.
            writer.Write(serializable.ImgLine.SourceRectangle.Location.X);
            writer.Write(serializable.ImgLine.SourceRectangle.Location.Y);
            // Alpha is read back with ReadByte, so its written form must stay one byte or every
            // later value shifts.
            writer.Write(serializable.ImgLine.Alpha);
            // Same ten-value layout as ImgLine; the nine image blocks follow in the order line,
            // three left, three right, two cursor.
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLeftUnselected.textureAsset) ? "" : serializable.ImgLeftUnselected.textureAsset);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLeftUnselected.effectChannel) ? "" : serializable.ImgLeftUnselected.effectChannel);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLeftUnselected.ResourcePool) ? "" : serializable.ImgLeftUnselected.ResourcePool);
            writer.Write(serializable.ImgLeftUnselected.SourceRectangle.X);
            writer.Write(serializable.ImgLeftUnselected.SourceRectangle.Y);
            writer.Write(serializable.ImgLeftUnselected.SourceRectangle.Width);
            writer.Write(serializable.ImgLeftUnselected.SourceRectangle.Height);
            writer.Write(serializable.ImgLeftUnselected.SourceRectangle.Location.X);
            writer.Write(serializable.ImgLeftUnselected.SourceRectangle.Location.Y);
            writer.Write(serializable.ImgLeftUnselected.Alpha);
            // Third image block, laid out exactly like the two before it.
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLeftSelected.textureAsset) ? "" : serializable.ImgLeftSelected.textureAsset);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLeftSelected.effectChannel) ? "" : serializable.ImgLeftSelected.effectChannel);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLeftSelected.ResourcePool) ? "" : serializable.ImgLeftSelected.ResourcePool);
            writer.Write(serializable.ImgLeftSelected.SourceRectangle.X);
            writer.Write(serializable.ImgLeftSelected.SourceRectangle.Y);
            writer.Write(serializable.ImgLeftSelected.SourceRectangle.Width);
            writer.Write(serializable.ImgLeftSelected.SourceRectangle.Height);
            writer.Write(serializable.ImgLeftSelected.SourceRectangle.Location.X);
            writer.Write(serializable.ImgLeftSelected.SourceRectangle.Location.Y);
            writer.Write(serializable.ImgLeftSelected.Alpha);
            // Fourth image block; its position in this sequence, not its name, tells the reader
            // which property receives it.
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLeftPressed.textureAsset) ? "" : serializable.ImgLeftPressed.textureAsset);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLeftPressed.effectChannel) ? "" : serializable.ImgLeftPressed.effectChannel);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgLeftPressed.ResourcePool) ? "" : serializable.ImgLeftPressed.ResourcePool);
            writer.Write(serializable.ImgLeftPressed.SourceRectangle.X);
            writer.Write(serializable.ImgLeftPressed.SourceRectangle.Y);
            writer.Write(serializable.ImgLeftPressed.SourceRectangle.Width);
            writer.Write(serializable.ImgLeftPressed.SourceRectangle.Height);
            writer.Write(serializable.ImgLeftPressed.SourceRectangle.Location.X);
            writer.Write(serializable.ImgLeftPressed.SourceRectangle.Location.Y);
            writer.Write(serializable.ImgLeftPressed.Alpha);
            // Fifth image block, the first of the three right-hand ones, with the same three
            // strings, six ints and Alpha.
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgRightUnselected.textureAsset) ? "" : serializable.ImgRightUnselected.textureAsset);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgRightUnselected.effectChannel) ? "" : serializable.ImgRightUnselected.effectChannel);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgRightUnselected.ResourcePool) ? "" : serializable.ImgRightUnselected.ResourcePool);
            writer.Write(serializable.ImgRightUnselected.SourceRectangle.X);
            writer.Write(serializable.ImgRightUnselected.SourceRectangle.Y);
            writer.Write(serializable.ImgRightUnselected.SourceRectangle.Width);
            writer.Write(serializable.ImgRightUnselected.SourceRectangle.Height);
            writer.Write(serializable.ImgRightUnselected.SourceRectangle.Location.X);
            writer.Write(serializable.ImgRightUnselected.SourceRectangle.Location.Y);
            writer.Write(serializable.ImgRightUnselected.Alpha);
            // Sixth image block, identical layout.
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgRightSelected.textureAsset) ? "" : serializable.ImgRightSelected.textureAsset);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgRightSelected.effectChannel) ? "" : serializable.ImgRightSelected.effectChannel);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgRightSelected.ResourcePool) ? "" : serializable.ImgRightSelected.ResourcePool);
            writer.Write(serializable.ImgRightSelected.SourceRectangle.X);
            writer.Write(serializable.ImgRightSelected.SourceRectangle.Y);
            writer.Write(serializable.ImgRightSelected.SourceRectangle.Width);
            writer.Write(serializable.ImgRightSelected.SourceRectangle.Height);
            writer.Write(serializable.ImgRightSelected.SourceRectangle.Location.X);
            writer.Write(serializable.ImgRightSelected.SourceRectangle.Location.Y);
            writer.Write(serializable.ImgRightSelected.Alpha);
            // Seventh image block, identical layout.
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgRightPressed.textureAsset) ? "" : serializable.ImgRightPressed.textureAsset);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgRightPressed.effectChannel) ? "" : serializable.ImgRightPressed.effectChannel);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgRightPressed.ResourcePool) ? "" : serializable.ImgRightPressed.ResourcePool);
            writer.Write(serializable.ImgRightPressed.SourceRectangle.X);
            writer.Write(serializable.ImgRightPressed.SourceRectangle.Y);
            writer.Write(serializable.ImgRightPressed.SourceRectangle.Width);
            writer.Write(serializable.ImgRightPressed.SourceRectangle.Height);
            writer.Write(serializable.ImgRightPressed.SourceRectangle.Location.X);
            writer.Write(serializable.ImgRightPressed.SourceRectangle.Location.Y);
            writer.Write(serializable.ImgRightPressed.Alpha);
            // Eighth image block; the two cursor blocks close the image section.
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgCursorUnselected.textureAsset) ? "" : serializable.ImgCursorUnselected.textureAsset);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgCursorUnselected.effectChannel) ? "" : serializable.ImgCursorUnselected.effectChannel);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgCursorUnselected.ResourcePool) ? "" : serializable.ImgCursorUnselected.ResourcePool);
            writer.Write(serializable.ImgCursorUnselected.SourceRectangle.X);
            writer.Write(serializable.ImgCursorUnselected.SourceRectangle.Y);
            writer.Write(serializable.ImgCursorUnselected.SourceRectangle.Width);
            writer.Write(serializable.ImgCursorUnselected.SourceRectangle.Height);
            writer.Write(serializable.ImgCursorUnselected.SourceRectangle.Location.X);
            writer.Write(serializable.ImgCursorUnselected.SourceRectangle.Location.Y);
            writer.Write(serializable.ImgCursorUnselected.Alpha);
            // Ninth and last image block, after which only scalar settings and ButtonSize remain.
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgCursorSelected.textureAsset) ? "" : serializable.ImgCursorSelected.textureAsset);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgCursorSelected.effectChannel) ? "" : serializable.ImgCursorSelected.effectChannel);
            writer.Write(System.String.IsNullOrEmpty(serializable.ImgCursorSelected.ResourcePool) ? "" : serializable.ImgCursorSelected.ResourcePool);
            writer.Write(serializable.ImgCursorSelected.SourceRectangle.X);
            writer.Write(serializable.ImgCursorSelected.SourceRectangle.Y);
            writer.Write(serializable.ImgCursorSelected.SourceRectangle.Width);
            writer.Write(serializable.ImgCursorSelected.SourceRectangle.Height);
            writer.Write(serializable.ImgCursorSelected.SourceRectangle.Location.X);
            writer.Write(serializable.ImgCursorSelected.SourceRectangle.Location.Y);
            writer.Write(serializable.ImgCursorSelected.Alpha);
            // MaxValue comes before MinValue and ValueIncrement, and the reader takes all three as
            // single-precision floats in this order, so swapping two writes would silently swap
            // the slider's bounds.
            writer.Write(serializable.MaxValue);
            writer.Write(serializable.MinValue);
            writer.Write(serializable.ValueIncrement);
            // ButtonSize is a nested object written through SerializeObjectField and read back as
            // a PositioningInfo.
            SerializeObjectField(writer, serializable.ButtonSize);
            // BarHeight and TextVAling are the last values of the record, each read back as an
            // int32.
            writer.Write(serializable.BarHeight);
            writer.Write(serializable.TextVAling);
        }

        /// <summary>
        /// Rebuilds a Slider by consuming exactly the values SerializeInner wrote, in the same
        /// order and with the same types.
        /// </summary>
        public override void DeserializeInner(Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
            RotoGame.Logic.UI.Controls.Slider targetObject = targetObj as RotoGame.Logic.UI.Controls.Slider;
            // A null name written as an empty string comes back as an empty string.
            targetObject.UIName = reader.ReadString();
            // False restores a null list; true reads an int32 count and that many controls, so
            // true, 2 gives a list of two, and a count of 0 or less leaves an empty list.
            if (reader.ReadBoolean())
            {
                targetObject.ChildControls = new Tomahawk.Serialization.SerialBoost.SerializableList<Tomahawk.Runtime.Logic.UI.XUIControl>();
                int iCount = reader.ReadInt32();
                while (iCount > 0)
                {
                    Tomahawk.Runtime.Logic.UI.XUIControl var = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIControl>(reader);
                    targetObject.ChildControls.Add(var);
                    iCount--;
                }
            }
            else
            {
                targetObject.ChildControls = null;
            }
            // Nested objects are rebuilt by DeserializeObjectField, which must consume exactly
            // what SerializeObjectField wrote for the next read to line up.
            targetObject.Position = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
            targetObject.EffectChannel = reader.ReadString();
            targetObject.FocusReferences = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(reader);
            targetObject.CanHaveFocus = reader.ReadBoolean();
            targetObject.TextComponent = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.Components.TextComponent>(reader);
            // Each image component is built as a new local and assigned to the target only once
            // complete, so an exception partway through leaves the target's earlier component in
            // place.
            Tomahawk.Runtime.Logic.UI.Components.ImageComponent ImgLine = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
            ImgLine.textureAsset = reader.ReadString();
            ImgLine.effectChannel = reader.ReadString();
            ImgLine.ResourcePool = reader.ReadString();
            // Rectangle and Point are XNA value types, so each is filled as a local and then
            // assigned as a whole.
            Microsoft.Xna.Framework.Rectangle ImgLineSourceRectangle = new Microsoft.Xna.Framework.Rectangle();
            ImgLineSourceRectangle.X = reader.ReadInt32();
            ImgLineSourceRectangle.Y = reader.ReadInt32();
            ImgLineSourceRectangle.Width = reader.ReadInt32();
            ImgLineSourceRectangle.Height = reader.ReadInt32();
            Microsoft.Xna.Framework.Point ImgLineSourceRectangleLocation = new Microsoft.Xna.Framework.Point();
            ImgLineSourceRectangleLocation.X = reader.ReadInt32();
            ImgLineSourceRectangleLocation.Y = reader.ReadInt32();
            // Assigning Location resets X and Y to the fifth and sixth ints; since the writer took
            // Location from the same rectangle, they equal the first two. Example: X=10, Y=20 is
            // written as 10, 20, width, height, 10, 20 and read back as X=10, Y=20.
            ImgLineSourceRectangle.Location = ImgLineSourceRectangleLocation;
            ImgLine.SourceRectangle = ImgLineSourceRectangle;
            // Alpha is one byte, so each image block ends with 25 fixed bytes (six 4-byte ints
            // plus one) after its three strings.
            ImgLine.Alpha = reader.ReadByte();
            targetObject.ImgLine = ImgLine;
            // Second image block, read with the same three strings, six ints and one byte as
            // ImgLine.
            Tomahawk.Runtime.Logic.UI.Components.ImageComponent ImgLeftUnselected = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
            ImgLeftUnselected.textureAsset = reader.ReadString();
            ImgLeftUnselected.effectChannel = reader.ReadString();
            ImgLeftUnselected.ResourcePool = reader.ReadString();
            Microsoft.Xna.Framework.Rectangle ImgLeftUnselectedSourceRectangle = new Microsoft.Xna.Framework.Rectangle();
            ImgLeftUnselectedSourceRectangle.X = reader.ReadInt32();
            ImgLeftUnselectedSourceRectangle.Y = reader.ReadInt32();
            ImgLeftUnselectedSourceRectangle.Width = reader.ReadInt32();
            ImgLeftUnselectedSourceRectangle.Height = reader.ReadInt32();
            Microsoft.Xna.Framework.Point ImgLeftUnselectedSourceRectangleLocation = new Microsoft.Xna.Framework.Point();
            ImgLeftUnselectedSourceRectangleLocation.X = reader.ReadInt32();
            ImgLeftUnselectedSourceRectangleLocation.Y = reader.ReadInt32();
            ImgLeftUnselectedSourceRectangle.Location = ImgLeftUnselectedSourceRectangleLocation;
            ImgLeftUnselected.SourceRectangle = ImgLeftUnselectedSourceRectangle;
            ImgLeftUnselected.Alpha = reader.ReadByte();
            targetObject.ImgLeftUnselected = ImgLeftUnselected;
            // Third image block, same layout and same local-then-assign pattern.
            Tomahawk.Runtime.Logic.UI.Components.ImageComponent ImgLeftSelected = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
            ImgLeftSelected.textureAsset = reader.ReadString();
            ImgLeftSelected.effectChannel = reader.ReadString();
            ImgLeftSelected.ResourcePool = reader.ReadString();
            Microsoft.Xna.Framework.Rectangle ImgLeftSelectedSourceRectangle = new Microsoft.Xna.Framework.Rectangle();
            ImgLeftSelectedSourceRectangle.X = reader.ReadInt32();
            ImgLeftSelectedSourceRectangle.Y = reader.ReadInt32();
            ImgLeftSelectedSourceRectangle.Width = reader.ReadInt32();
            ImgLeftSelectedSourceRectangle.Height = reader.ReadInt32();
            Microsoft.Xna.Framework.Point ImgLeftSelectedSourceRectangleLocation = new Microsoft.Xna.Framework.Point();
            ImgLeftSelectedSourceRectangleLocation.X = reader.ReadInt32();
            ImgLeftSelectedSourceRectangleLocation.Y = reader.ReadInt32();
            ImgLeftSelectedSourceRectangle.Location = ImgLeftSelectedSourceRectangleLocation;
            ImgLeftSelected.SourceRectangle = ImgLeftSelectedSourceRectangle;
            ImgLeftSelected.Alpha = reader.ReadByte();
            targetObject.ImgLeftSelected = ImgLeftSelected;
            // Fourth image block; which property it fills depends only on its place in the stream.
            Tomahawk.Runtime.Logic.UI.Components.ImageComponent ImgLeftPressed = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
            ImgLeftPressed.textureAsset = reader.ReadString();
            ImgLeftPressed.effectChannel = reader.ReadString();
            ImgLeftPressed.ResourcePool = reader.ReadString();
            Microsoft.Xna.Framework.Rectangle ImgLeftPressedSourceRectangle = new Microsoft.Xna.Framework.Rectangle();
            ImgLeftPressedSourceRectangle.X = reader.ReadInt32();
            ImgLeftPressedSourceRectangle.Y = reader.ReadInt32();
            ImgLeftPressedSourceRectangle.Width = reader.ReadInt32();
            ImgLeftPressedSourceRectangle.Height = reader.ReadInt32();
            Microsoft.Xna.Framework.Point ImgLeftPressedSourceRectangleLocation = new Microsoft.Xna.Framework.Point();
            ImgLeftPressedSourceRectangleLocation.X = reader.ReadInt32();
            ImgLeftPressedSourceRectangleLocation.Y = reader.ReadInt32();
            ImgLeftPressedSourceRectangle.Location = ImgLeftPressedSourceRectangleLocation;
            ImgLeftPressed.SourceRectangle = ImgLeftPressedSourceRectangle;
            ImgLeftPressed.Alpha = reader.ReadByte();
            targetObject.ImgLeftPressed = ImgLeftPressed;
            // Fifth image block, the first of the three right-hand ones.
            Tomahawk.Runtime.Logic.UI.Components.ImageComponent ImgRightUnselected = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
            ImgRightUnselected.textureAsset = reader.ReadString();
            ImgRightUnselected.effectChannel = reader.ReadString();
            ImgRightUnselected.ResourcePool = reader.ReadString();
            Microsoft.Xna.Framework.Rectangle ImgRightUnselectedSourceRectangle = new Microsoft.Xna.Framework.Rectangle();
            ImgRightUnselectedSourceRectangle.X = reader.ReadInt32();
            ImgRightUnselectedSourceRectangle.Y = reader.ReadInt32();
            ImgRightUnselectedSourceRectangle.Width = reader.ReadInt32();
            ImgRightUnselectedSourceRectangle.Height = reader.ReadInt32();
            Microsoft.Xna.Framework.Point ImgRightUnselectedSourceRectangleLocation = new Microsoft.Xna.Framework.Point();
            ImgRightUnselectedSourceRectangleLocation.X = reader.ReadInt32();
            ImgRightUnselectedSourceRectangleLocation.Y = reader.ReadInt32();
            ImgRightUnselectedSourceRectangle.Location = ImgRightUnselectedSourceRectangleLocation;
            ImgRightUnselected.SourceRectangle = ImgRightUnselectedSourceRectangle;
            ImgRightUnselected.Alpha = reader.ReadByte();
            targetObject.ImgRightUnselected = ImgRightUnselected;
            // Sixth image block, same layout.
            Tomahawk.Runtime.Logic.UI.Components.ImageComponent ImgRightSelected = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
            ImgRightSelected.textureAsset = reader.ReadString();
            ImgRightSelected.effectChannel = reader.ReadString();
            ImgRightSelected.ResourcePool = reader.ReadString();
            Microsoft.Xna.Framework.Rectangle ImgRightSelectedSourceRectangle = new Microsoft.Xna.Framework.Rectangle();
            ImgRightSelectedSourceRectangle.X = reader.ReadInt32();
            ImgRightSelectedSourceRectangle.Y = reader.ReadInt32();
            ImgRightSelectedSourceRectangle.Width = reader.ReadInt32();
            ImgRightSelectedSourceRectangle.Height = reader.ReadInt32();
            Microsoft.Xna.Framework.Point ImgRightSelectedSourceRectangleLocation = new Microsoft.Xna.Framework.Point();
            ImgRightSelectedSourceRectangleLocation.X = reader.ReadInt32();
            ImgRightSelectedSourceRectangleLocation.Y = reader.ReadInt32();
            ImgRightSelectedSourceRectangle.Location = ImgRightSelectedSourceRectangleLocation;
            ImgRightSelected.SourceRectangle = ImgRightSelectedSourceRectangle;
            ImgRightSelected.Alpha = reader.ReadByte();
            targetObject.ImgRightSelected = ImgRightSelected;
            // Seventh image block, same layout.
            Tomahawk.Runtime.Logic.UI.Components.ImageComponent ImgRightPressed = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
            ImgRightPressed.textureAsset = reader.ReadString();
            ImgRightPressed.effectChannel = reader.ReadString();
            ImgRightPressed.ResourcePool = reader.ReadString();
            Microsoft.Xna.Framework.Rectangle ImgRightPressedSourceRectangle = new Microsoft.Xna.Framework.Rectangle();
            ImgRightPressedSourceRectangle.X = reader.ReadInt32();
            ImgRightPressedSourceRectangle.Y = reader.ReadInt32();
            ImgRightPressedSourceRectangle.Width = reader.ReadInt32();
            ImgRightPressedSourceRectangle.Height = reader.ReadInt32();
            Microsoft.Xna.Framework.Point ImgRightPressedSourceRectangleLocation = new Microsoft.Xna.Framework.Point();
            ImgRightPressedSourceRectangleLocation.X = reader.ReadInt32();
            ImgRightPressedSourceRectangleLocation.Y = reader.ReadInt32();
            ImgRightPressedSourceRectangle.Location = ImgRightPressedSourceRectangleLocation;
            ImgRightPressed.SourceRectangle = ImgRightPressedSourceRectangle;
            ImgRightPressed.Alpha = reader.ReadByte();
            targetObject.ImgRightPressed = ImgRightPressed;
            // Eighth image block, the first of the two cursor images.
            Tomahawk.Runtime.Logic.UI.Components.ImageComponent ImgCursorUnselected = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
            ImgCursorUnselected.textureAsset = reader.ReadString();
            ImgCursorUnselected.effectChannel = reader.ReadString();
            ImgCursorUnselected.ResourcePool = reader.ReadString();
            Microsoft.Xna.Framework.Rectangle ImgCursorUnselectedSourceRectangle = new Microsoft.Xna.Framework.Rectangle();
            ImgCursorUnselectedSourceRectangle.X = reader.ReadInt32();
            ImgCursorUnselectedSourceRectangle.Y = reader.ReadInt32();
            ImgCursorUnselectedSourceRectangle.Width = reader.ReadInt32();
            ImgCursorUnselectedSourceRectangle.Height = reader.ReadInt32();
            Microsoft.Xna.Framework.Point ImgCursorUnselectedSourceRectangleLocation = new Microsoft.Xna.Framework.Point();
            ImgCursorUnselectedSourceRectangleLocation.X = reader.ReadInt32();
            ImgCursorUnselectedSourceRectangleLocation.Y = reader.ReadInt32();
            ImgCursorUnselectedSourceRectangle.Location = ImgCursorUnselectedSourceRectangleLocation;
            ImgCursorUnselected.SourceRectangle = ImgCursorUnselectedSourceRectangle;
            ImgCursorUnselected.Alpha = reader.ReadByte();
            targetObject.ImgCursorUnselected = ImgCursorUnselected;
            // Ninth and last image block; after it the reader is at the scalar settings.
            Tomahawk.Runtime.Logic.UI.Components.ImageComponent ImgCursorSelected = new Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
            ImgCursorSelected.textureAsset = reader.ReadString();
            ImgCursorSelected.effectChannel = reader.ReadString();
            ImgCursorSelected.ResourcePool = reader.ReadString();
            Microsoft.Xna.Framework.Rectangle ImgCursorSelectedSourceRectangle = new Microsoft.Xna.Framework.Rectangle();
            ImgCursorSelectedSourceRectangle.X = reader.ReadInt32();
            ImgCursorSelectedSourceRectangle.Y = reader.ReadInt32();
            ImgCursorSelectedSourceRectangle.Width = reader.ReadInt32();
            ImgCursorSelectedSourceRectangle.Height = reader.ReadInt32();
            Microsoft.Xna.Framework.Point ImgCursorSelectedSourceRectangleLocation = new Microsoft.Xna.Framework.Point();
            ImgCursorSelectedSourceRectangleLocation.X = reader.ReadInt32();
            ImgCursorSelectedSourceRectangleLocation.Y = reader.ReadInt32();
            ImgCursorSelectedSourceRectangle.Location = ImgCursorSelectedSourceRectangleLocation;
            ImgCursorSelected.SourceRectangle = ImgCursorSelectedSourceRectangle;
            ImgCursorSelected.Alpha = reader.ReadByte();
            targetObject.ImgCursorSelected = ImgCursorSelected;
            // The three floats arrive as maximum, minimum, then increment, matching the write
            // order exactly.
            targetObject.MaxValue = reader.ReadSingle();
            targetObject.MinValue = reader.ReadSingle();
            targetObject.ValueIncrement = reader.ReadSingle();
            // ButtonSize is read as a PositioningInfo nested object, mirroring its write.
            targetObject.ButtonSize = DeserializeObjectField<Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
            // The two final int32s end the Slider record; whatever follows in the stream belongs
            // to the caller.
            targetObject.BarHeight = reader.ReadInt32();
            targetObject.TextVAling = reader.ReadInt32();
        }
    }
}
