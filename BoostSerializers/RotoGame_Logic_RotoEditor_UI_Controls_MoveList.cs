/*
 * Converts a MoveList to and from a flat binary stream by writing and reading each of its members
 * in one fixed order. SerializeInner writes strings, flags, counts and primitives straight to the
 * EndianBinaryWriter and hands nested objects to SerializeObjectField. DeserializeInner reads the
 * same sequence back, using DeserializeObjectField for those nested objects. The stream holds no
 * field names, so the two methods must stay in lockstep: a member added, removed or reordered on
 * one side has to change on the other too. Null strings go out as empty strings, while the two
 * lists carry a leading flag so that a null list survives a round trip.
 */
using Microsoft.Xna.Framework;
using RotoGame.Logic.RotoEditor.UI.Controls;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Logic.UI.Components;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;

namespace BoostSerializers
{
    /// <summary>
    /// Handles the whole MoveList layout itself. Because MoveList's own body is empty, every member
    /// written here is inherited from ValueList or above.
    /// </summary>
    public class RotoGame_Logic_RotoEditor_UI_Controls_MoveList : BoostSerializer
    {
        /// <summary>
        /// Full name of the type this serializer handles; ShortTypeName below returns only the
        /// class name.
        /// </summary>
        public override string TypeName { get { return "RotoGame.Logic.RotoEditor.UI.Controls.MoveList"; } }
        public override string ShortTypeName { get { return "MoveList"; } }

        /// <summary>
        /// Returns a fresh MoveList holding only constructor defaults; nothing is read from the
        /// stream here.
        /// </summary>
        public override object CreateInstance()
        {
            return new MoveList();
        }
        /// <summary>
        /// Writes no header of its own, so the output is exactly what SerializeInner produces.
        /// </summary>
        public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
        {
            SerializeInner(obj2Serialize, writer);
        }
        
        /// <summary>
        /// Writes the members in the order DeserializeInner reads them. Example: with UIName "Row"
        /// and ChildControls null, the stream gets "Row" and then false with no count, and the next
        /// write is Position.
        /// </summary>
        public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
        {
            // The as cast yields null for any other type, and the first member access below then
            // throws a NullReferenceException.
            MoveList obj = obj2Serialize as MoveList;
            // Null is written as an empty string, so a null UIName comes back as "" rather than
            // null; every string written with this pattern behaves the same way.
            writer.Write(obj.UIName != null ? obj.UIName : "");
            // Presence flag: false on its own stands for a null list, while true is followed by a
            // count and the items, which lets the reader tell a null list from an empty one.
            writer.Write(obj.ChildControls != null);
            if (obj.ChildControls != null)
            {
                // An empty list writes true and a count of 0, with no items after it.
                writer.Write(obj.ChildControls.Count);
                foreach (XUIControl ele in obj.ChildControls)
                { 
                    // Each child goes through the base-class object helper, typed as XUIControl.
                    SerializeObjectField<XUIControl>(writer, ele);
                }
            }

            // Position, FocusReferences, the two text components and ButtonSize all go through
            // this helper; DeserializeInner must call it with the same type arguments at the same
            // points in the sequence.
            SerializeObjectField<XUIPlaceableControl.PositioningInfo>(writer, obj.Position);
            writer.Write(obj.EffectChannel != null ? obj.EffectChannel : "");
            SerializeObjectField<XUIPlaceableControl.FocusReference>(writer, obj.FocusReferences);
            writer.Write(obj.CanHaveFocus);
            SerializeObjectField<TextComponent>(writer, obj.TextComponent);
            SerializeObjectField<TextComponent>(writer, obj.ValueTextComponent);
            // Each of the six image components is written inline in the same shape: texture asset,
            // effect channel and resource pool as strings, then the source rectangle as X, Y,
            // Width and Height, then its Location X and Y, then Alpha. They run left unselected,
            // selected and pressed, followed by the same three for the right side.
            writer.Write(obj.ImgLeftUnselected.textureAsset != null ? obj.ImgLeftUnselected.textureAsset : "");
            writer.Write(obj.ImgLeftUnselected.effectChannel != null ? obj.ImgLeftUnselected.effectChannel : "");
            writer.Write(obj.ImgLeftUnselected.ResourcePool != null ? obj.ImgLeftUnselected.ResourcePool : "");
            writer.Write(obj.ImgLeftUnselected.SourceRectangle.X);
            writer.Write(obj.ImgLeftUnselected.SourceRectangle.Y);
            writer.Write(obj.ImgLeftUnselected.SourceRectangle.Width);
            writer.Write(obj.ImgLeftUnselected.SourceRectangle.Height);
            // An XNA Rectangle's Location is the point (X, Y), so these two values repeat the pair
            // written above. For X=4 and Y=8 the stream carries 4, 8, width, height, 4, 8.
            writer.Write(obj.ImgLeftUnselected.SourceRectangle.Location.X);
            writer.Write(obj.ImgLeftUnselected.SourceRectangle.Location.Y);
            // The reader takes Alpha back with ReadByte, so this write has to emit exactly one
            // byte for the fields after it to line up.
            writer.Write(obj.ImgLeftUnselected.Alpha);
            writer.Write(obj.ImgLeftSelected.textureAsset != null ? obj.ImgLeftSelected.textureAsset : "");
            writer.Write(obj.ImgLeftSelected.effectChannel != null ? obj.ImgLeftSelected.effectChannel : "");
            writer.Write(obj.ImgLeftSelected.ResourcePool != null ? obj.ImgLeftSelected.ResourcePool : "");
            writer.Write(obj.ImgLeftSelected.SourceRectangle.X);
            writer.Write(obj.ImgLeftSelected.SourceRectangle.Y);
            writer.Write(obj.ImgLeftSelected.SourceRectangle.Width);
            writer.Write(obj.ImgLeftSelected.SourceRectangle.Height);
            writer.Write(obj.ImgLeftSelected.SourceRectangle.Location.X);
            writer.Write(obj.ImgLeftSelected.SourceRectangle.Location.Y);
            writer.Write(obj.ImgLeftSelected.Alpha);
            writer.Write(obj.ImgLeftPressed.textureAsset != null ? obj.ImgLeftPressed.textureAsset : "");
            writer.Write(obj.ImgLeftPressed.effectChannel != null ? obj.ImgLeftPressed.effectChannel : "");
            writer.Write(obj.ImgLeftPressed.ResourcePool != null ? obj.ImgLeftPressed.ResourcePool : "");
            writer.Write(obj.ImgLeftPressed.SourceRectangle.X);
            writer.Write(obj.ImgLeftPressed.SourceRectangle.Y);
            writer.Write(obj.ImgLeftPressed.SourceRectangle.Width);
            writer.Write(obj.ImgLeftPressed.SourceRectangle.Height);
            writer.Write(obj.ImgLeftPressed.SourceRectangle.Location.X);
            writer.Write(obj.ImgLeftPressed.SourceRectangle.Location.Y);
            writer.Write(obj.ImgLeftPressed.Alpha);
            writer.Write(obj.ImgRightUnselected.textureAsset != null ? obj.ImgRightUnselected.textureAsset : "");
            writer.Write(obj.ImgRightUnselected.effectChannel != null ? obj.ImgRightUnselected.effectChannel : "");
            writer.Write(obj.ImgRightUnselected.ResourcePool != null ? obj.ImgRightUnselected.ResourcePool : "");
            writer.Write(obj.ImgRightUnselected.SourceRectangle.X);
            writer.Write(obj.ImgRightUnselected.SourceRectangle.Y);
            writer.Write(obj.ImgRightUnselected.SourceRectangle.Width);
            writer.Write(obj.ImgRightUnselected.SourceRectangle.Height);
            writer.Write(obj.ImgRightUnselected.SourceRectangle.Location.X);
            writer.Write(obj.ImgRightUnselected.SourceRectangle.Location.Y);
            writer.Write(obj.ImgRightUnselected.Alpha);
            writer.Write(obj.ImgRightSelected.textureAsset != null ? obj.ImgRightSelected.textureAsset : "");
            writer.Write(obj.ImgRightSelected.effectChannel != null ? obj.ImgRightSelected.effectChannel : "");
            writer.Write(obj.ImgRightSelected.ResourcePool != null ? obj.ImgRightSelected.ResourcePool : "");
            writer.Write(obj.ImgRightSelected.SourceRectangle.X);
            writer.Write(obj.ImgRightSelected.SourceRectangle.Y);
            writer.Write(obj.ImgRightSelected.SourceRectangle.Width);
            writer.Write(obj.ImgRightSelected.SourceRectangle.Height);
            writer.Write(obj.ImgRightSelected.SourceRectangle.Location.X);
            writer.Write(obj.ImgRightSelected.SourceRectangle.Location.Y);
            writer.Write(obj.ImgRightSelected.Alpha);
            writer.Write(obj.ImgRightPressed.textureAsset != null ? obj.ImgRightPressed.textureAsset : "");
            writer.Write(obj.ImgRightPressed.effectChannel != null ? obj.ImgRightPressed.effectChannel : "");
            writer.Write(obj.ImgRightPressed.ResourcePool != null ? obj.ImgRightPressed.ResourcePool : "");
            writer.Write(obj.ImgRightPressed.SourceRectangle.X);
            writer.Write(obj.ImgRightPressed.SourceRectangle.Y);
            writer.Write(obj.ImgRightPressed.SourceRectangle.Width);
            writer.Write(obj.ImgRightPressed.SourceRectangle.Height);
            writer.Write(obj.ImgRightPressed.SourceRectangle.Location.X);
            writer.Write(obj.ImgRightPressed.SourceRectangle.Location.Y);
            writer.Write(obj.ImgRightPressed.Alpha);
            // Values uses the same flag, count and items scheme as ChildControls. Example: ["a",
            // null] writes true, 2, "a", "" and reads back as ["a", ""].
            writer.Write(obj.Values != null);
            if (obj.Values != null)
            {
                writer.Write(obj.Values.Count);
                foreach (System.String ele in obj.Values)
                {
                    // A null item becomes an empty string here, keeping the item count intact.
                    writer.Write(ele != null ? ele : "");
                }
            }

            // ButtonSize is stored with the same positioning type as Position.
            SerializeObjectField<XUIPlaceableControl.PositioningInfo>(writer, obj.ButtonSize);
            writer.Write(obj.TextVAling);
            // CaptionWidthFactor is the last value written; DeserializeInner reads it with
            // ReadSingle.
            writer.Write(obj.CaptionWidthFactor);
        }
        
        /// <summary>
        /// Fills an existing MoveList from the stream in the exact order SerializeInner wrote it.
        /// Members are assigned one at a time, so if a read throws partway through, the members
        /// assigned before it keep their new values.
        /// </summary>
        public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
        {
            // As in SerializeInner, a target of any other type leaves obj null, and the next line
            // throws.
            MoveList obj = targetObj as MoveList;
            obj.UIName = reader.ReadString();
            if (reader.ReadBoolean())
            {
                // A new list is always created, replacing whatever list the target held, so its
                // old children are not kept.
                obj.ChildControls = new SerializableList<XUIControl>();
                int ChildControlsCount = reader.ReadInt32();
                // The loop runs count times; a count of 0 or below leaves an empty list.
                while (ChildControlsCount > 0)
                {
                    XUIControl tmp_item = DeserializeObjectField<XUIControl>(reader); 
                    obj.ChildControls.Add(tmp_item);
                    ChildControlsCount--;
                }
            }

            else
                obj.ChildControls = null;
            // Nested objects are replaced by whatever DeserializeObjectField returns, read in the
            // order the writer emitted them.
            obj.Position = DeserializeObjectField<XUIPlaceableControl.PositioningInfo>(reader);
            obj.EffectChannel = reader.ReadString();
            obj.FocusReferences = DeserializeObjectField<XUIPlaceableControl.FocusReference>(reader);
            obj.CanHaveFocus = reader.ReadBoolean();
            obj.TextComponent = DeserializeObjectField<TextComponent>(reader);
            obj.ValueTextComponent = DeserializeObjectField<TextComponent>(reader);
            // Each image component is rebuilt as a new ImageComponent and assigned whole, so any
            // of its members not in the stream take constructor defaults rather than keeping the
            // target's previous values.
            ImageComponent tmp_ImgLeftUnselected = new ImageComponent();
            tmp_ImgLeftUnselected.textureAsset = reader.ReadString();
            tmp_ImgLeftUnselected.effectChannel = reader.ReadString();
            tmp_ImgLeftUnselected.ResourcePool = reader.ReadString();
            // Rectangle and Point are XNA value types, so they are filled in locals and then
            // assigned in one step.
            Rectangle tmp_ImgLeftUnselected_SourceRectangle = new Rectangle();
            tmp_ImgLeftUnselected_SourceRectangle.X = reader.ReadInt32();
            tmp_ImgLeftUnselected_SourceRectangle.Y = reader.ReadInt32();
            tmp_ImgLeftUnselected_SourceRectangle.Width = reader.ReadInt32();
            tmp_ImgLeftUnselected_SourceRectangle.Height = reader.ReadInt32();
            Point tmp_ImgLeftUnselected_SourceRectangle_Location = new Point();
            tmp_ImgLeftUnselected_SourceRectangle_Location.X = reader.ReadInt32();
            tmp_ImgLeftUnselected_SourceRectangle_Location.Y = reader.ReadInt32();
            // Setting Location reassigns X and Y, so the second pair read from the stream decides
            // the final position; Width and Height stay as read.
            tmp_ImgLeftUnselected_SourceRectangle.Location = tmp_ImgLeftUnselected_SourceRectangle_Location;
            tmp_ImgLeftUnselected.SourceRectangle = tmp_ImgLeftUnselected_SourceRectangle;
            // One byte, matching the Alpha write in SerializeInner.
            tmp_ImgLeftUnselected.Alpha = reader.ReadByte();
            obj.ImgLeftUnselected = tmp_ImgLeftUnselected;
            ImageComponent tmp_ImgLeftSelected = new ImageComponent();
            tmp_ImgLeftSelected.textureAsset = reader.ReadString();
            tmp_ImgLeftSelected.effectChannel = reader.ReadString();
            tmp_ImgLeftSelected.ResourcePool = reader.ReadString();
            Rectangle tmp_ImgLeftSelected_SourceRectangle = new Rectangle();
            tmp_ImgLeftSelected_SourceRectangle.X = reader.ReadInt32();
            tmp_ImgLeftSelected_SourceRectangle.Y = reader.ReadInt32();
            tmp_ImgLeftSelected_SourceRectangle.Width = reader.ReadInt32();
            tmp_ImgLeftSelected_SourceRectangle.Height = reader.ReadInt32();
            Point tmp_ImgLeftSelected_SourceRectangle_Location = new Point();
            tmp_ImgLeftSelected_SourceRectangle_Location.X = reader.ReadInt32();
            tmp_ImgLeftSelected_SourceRectangle_Location.Y = reader.ReadInt32();
            tmp_ImgLeftSelected_SourceRectangle.Location = tmp_ImgLeftSelected_SourceRectangle_Location;
            tmp_ImgLeftSelected.SourceRectangle = tmp_ImgLeftSelected_SourceRectangle;
            tmp_ImgLeftSelected.Alpha = reader.ReadByte();
            obj.ImgLeftSelected = tmp_ImgLeftSelected;
            ImageComponent tmp_ImgLeftPressed = new ImageComponent();
            tmp_ImgLeftPressed.textureAsset = reader.ReadString();
            tmp_ImgLeftPressed.effectChannel = reader.ReadString();
            tmp_ImgLeftPressed.ResourcePool = reader.ReadString();
            Rectangle tmp_ImgLeftPressed_SourceRectangle = new Rectangle();
            tmp_ImgLeftPressed_SourceRectangle.X = reader.ReadInt32();
            tmp_ImgLeftPressed_SourceRectangle.Y = reader.ReadInt32();
            tmp_ImgLeftPressed_SourceRectangle.Width = reader.ReadInt32();
            tmp_ImgLeftPressed_SourceRectangle.Height = reader.ReadInt32();
            Point tmp_ImgLeftPressed_SourceRectangle_Location = new Point();
            tmp_ImgLeftPressed_SourceRectangle_Location.X = reader.ReadInt32();
            tmp_ImgLeftPressed_SourceRectangle_Location.Y = reader.ReadInt32();
            tmp_ImgLeftPressed_SourceRectangle.Location = tmp_ImgLeftPressed_SourceRectangle_Location;
            tmp_ImgLeftPressed.SourceRectangle = tmp_ImgLeftPressed_SourceRectangle;
            tmp_ImgLeftPressed.Alpha = reader.ReadByte();
            obj.ImgLeftPressed = tmp_ImgLeftPressed;
            ImageComponent tmp_ImgRightUnselected = new ImageComponent();
            tmp_ImgRightUnselected.textureAsset = reader.ReadString();
            tmp_ImgRightUnselected.effectChannel = reader.ReadString();
            tmp_ImgRightUnselected.ResourcePool = reader.ReadString();
            Rectangle tmp_ImgRightUnselected_SourceRectangle = new Rectangle();
            tmp_ImgRightUnselected_SourceRectangle.X = reader.ReadInt32();
            tmp_ImgRightUnselected_SourceRectangle.Y = reader.ReadInt32();
            tmp_ImgRightUnselected_SourceRectangle.Width = reader.ReadInt32();
            tmp_ImgRightUnselected_SourceRectangle.Height = reader.ReadInt32();
            Point tmp_ImgRightUnselected_SourceRectangle_Location = new Point();
            tmp_ImgRightUnselected_SourceRectangle_Location.X = reader.ReadInt32();
            tmp_ImgRightUnselected_SourceRectangle_Location.Y = reader.ReadInt32();
            tmp_ImgRightUnselected_SourceRectangle.Location = tmp_ImgRightUnselected_SourceRectangle_Location;
            tmp_ImgRightUnselected.SourceRectangle = tmp_ImgRightUnselected_SourceRectangle;
            tmp_ImgRightUnselected.Alpha = reader.ReadByte();
            obj.ImgRightUnselected = tmp_ImgRightUnselected;
            ImageComponent tmp_ImgRightSelected = new ImageComponent();
            tmp_ImgRightSelected.textureAsset = reader.ReadString();
            tmp_ImgRightSelected.effectChannel = reader.ReadString();
            tmp_ImgRightSelected.ResourcePool = reader.ReadString();
            Rectangle tmp_ImgRightSelected_SourceRectangle = new Rectangle();
            tmp_ImgRightSelected_SourceRectangle.X = reader.ReadInt32();
            tmp_ImgRightSelected_SourceRectangle.Y = reader.ReadInt32();
            tmp_ImgRightSelected_SourceRectangle.Width = reader.ReadInt32();
            tmp_ImgRightSelected_SourceRectangle.Height = reader.ReadInt32();
            Point tmp_ImgRightSelected_SourceRectangle_Location = new Point();
            tmp_ImgRightSelected_SourceRectangle_Location.X = reader.ReadInt32();
            tmp_ImgRightSelected_SourceRectangle_Location.Y = reader.ReadInt32();
            tmp_ImgRightSelected_SourceRectangle.Location = tmp_ImgRightSelected_SourceRectangle_Location;
            tmp_ImgRightSelected.SourceRectangle = tmp_ImgRightSelected_SourceRectangle;
            tmp_ImgRightSelected.Alpha = reader.ReadByte();
            obj.ImgRightSelected = tmp_ImgRightSelected;
            ImageComponent tmp_ImgRightPressed = new ImageComponent();
            tmp_ImgRightPressed.textureAsset = reader.ReadString();
            tmp_ImgRightPressed.effectChannel = reader.ReadString();
            tmp_ImgRightPressed.ResourcePool = reader.ReadString();
            Rectangle tmp_ImgRightPressed_SourceRectangle = new Rectangle();
            tmp_ImgRightPressed_SourceRectangle.X = reader.ReadInt32();
            tmp_ImgRightPressed_SourceRectangle.Y = reader.ReadInt32();
            tmp_ImgRightPressed_SourceRectangle.Width = reader.ReadInt32();
            tmp_ImgRightPressed_SourceRectangle.Height = reader.ReadInt32();
            Point tmp_ImgRightPressed_SourceRectangle_Location = new Point();
            tmp_ImgRightPressed_SourceRectangle_Location.X = reader.ReadInt32();
            tmp_ImgRightPressed_SourceRectangle_Location.Y = reader.ReadInt32();
            tmp_ImgRightPressed_SourceRectangle.Location = tmp_ImgRightPressed_SourceRectangle_Location;
            tmp_ImgRightPressed.SourceRectangle = tmp_ImgRightPressed_SourceRectangle;
            tmp_ImgRightPressed.Alpha = reader.ReadByte();
            obj.ImgRightPressed = tmp_ImgRightPressed;
            // Values mirrors the ChildControls scheme; the empty strings written for null items
            // come back as empty strings, not null.
            if (reader.ReadBoolean())
            {
                obj.Values = new SerializableList<System.String>();
                int ValuesCount = reader.ReadInt32();
                while (ValuesCount > 0)
                {
                    // Items are plain strings read directly, with no nested-object helper.
                    System.String tmp_item = reader.ReadString(); 
                    obj.Values.Add(tmp_item);
                    ValuesCount--;
                }
            }

            else
                obj.Values = null;
            // ButtonSize, TextVAling and CaptionWidthFactor close the sequence, in the same order
            // SerializeInner wrote them.
            obj.ButtonSize = DeserializeObjectField<XUIPlaceableControl.PositioningInfo>(reader);
            obj.TextVAling = reader.ReadInt32();
            obj.CaptionWidthFactor = reader.ReadSingle();
        }
    }
}
