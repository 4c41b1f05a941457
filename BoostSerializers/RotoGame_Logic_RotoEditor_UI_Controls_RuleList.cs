/*
 * Writes a RuleList control to a binary stream and reads it back, one field at a time in a fixed
 * order. SerializeInner writes null strings as empty strings. It writes each nullable list as a
 * presence flag, then a count, then the items, and sends nested objects through the base class's
 * SerializeObjectField. The six image components are flattened into plain fields. DeserializeInner
 * reads the same sequence into an existing object, so both methods must stay in step: adding,
 * dropping or reordering a field on one side shifts every later read.
 */
namespace BoostSerializers
{
    /// <summary>
    /// Overrides the BoostSerializer members for the one RuleList type; this serializer stores no
    /// state, so every call works only on the object and stream it is given.
    /// </summary>
    public class RotoGame_Logic_RotoEditor_UI_Controls_RuleList : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
    {
        /// <summary>
        /// Full dotted type name; ShortTypeName below returns only its last segment.
        /// </summary>
        public override string TypeName
        {
            get
            {
                 return "RotoGame.Logic.RotoEditor.UI.Controls.RuleList";
            }
        }
        public override string ShortTypeName
        {
            get
            {
                 return "RuleList";
            }
        }
        /// <summary>
        /// Returns a RuleList made by its parameterless constructor; no stream data is read here,
        /// and DeserializeInner fills in the fields afterwards.
        /// </summary>
        public override object CreateInstance()
        {
            return new global::RotoGame.Logic.RotoEditor.UI.Controls.RuleList();
        }
        /// <summary>
        /// Adds nothing of its own and passes straight to SerializeInner, so the bytes written are
        /// exactly the field sequence below.
        /// </summary>
        public override void Serialize(global::System.Object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            this.SerializeInner(obj2Serialize, writer);
        }
        public override void SerializeInner(global::System.Object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
        {
            // The "as" cast gives null for an object that is not a RuleList, and the first member
            // access on the next line then throws NullReferenceException.
            global::RotoGame.Logic.RotoEditor.UI.Controls.RuleList o = obj2Serialize as global::RotoGame.Logic.RotoEditor.UI.Controls.RuleList;
            // A null UIName is written as "", so after a round trip it comes back as an empty
            // string, not null.
            writer.Write((o.UIName != null?o.UIName:""));
            // Presence flag first, so a null list and an empty list stay distinct: null writes
            // only false, an empty list writes true then 0, and a list of two writes true, 2, then
            // both items.
            writer.Write((o.ChildControls != null));
            if((o.ChildControls != null))
            {
                writer.Write(o.ChildControls.Count);
                foreach (var item in o.ChildControls)
                {
                    // Each child goes through SerializeObjectField with XUIControl as the type
                    // argument; DeserializeInner reads it back with DeserializeObjectField and the
                    // same type argument.
                    this.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIControl>(writer, item);
                }
            }
            // Position is written as a nested object, in the slot where DeserializeInner reads it
            // right after the child controls.
            this.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, o.Position);
            writer.Write((o.EffectChannel != null?o.EffectChannel:""));
            // FocusReferences is a single nested object here, read back with the same type
            // argument.
            this.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(writer, o.FocusReferences);
            writer.Write(o.CanHaveFocus);
            // TextComponent and ValueTextComponent share a type, so only their order tells them
            // apart in the stream.
            this.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.Components.TextComponent>(writer, o.TextComponent);
            this.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.Components.TextComponent>(writer, o.ValueTextComponent);
            // ImgLeftUnselected is written inline as three strings (null as ""), then the
            // rectangle's X, Y, Width and Height, then Location.X and Location.Y, then Alpha.
            // Location is built from X and Y, so those two values appear twice: a rectangle (10,
            // 20, 30, 40) writes 10, 20, 30, 40, 10, 20.
            writer.Write((o.ImgLeftUnselected.textureAsset != null?o.ImgLeftUnselected.textureAsset:""));
            writer.Write((o.ImgLeftUnselected.effectChannel != null?o.ImgLeftUnselected.effectChannel:""));
            writer.Write((o.ImgLeftUnselected.ResourcePool != null?o.ImgLeftUnselected.ResourcePool:""));
            writer.Write(o.ImgLeftUnselected.SourceRectangle.X);
            writer.Write(o.ImgLeftUnselected.SourceRectangle.Y);
            writer.Write(o.ImgLeftUnselected.SourceRectangle.Width);
            writer.Write(o.ImgLeftUnselected.SourceRectangle.Height);
            writer.Write(o.ImgLeftUnselected.SourceRectangle.Location.X);
            writer.Write(o.ImgLeftUnselected.SourceRectangle.Location.Y);
            // Alpha closes each image block; the reader takes it with ReadByte, so it occupies one
            // byte.
            writer.Write(o.ImgLeftUnselected.Alpha);
            // ImgLeftSelected uses the same ten-value layout as ImgLeftUnselected.
            writer.Write((o.ImgLeftSelected.textureAsset != null?o.ImgLeftSelected.textureAsset:""));
            writer.Write((o.ImgLeftSelected.effectChannel != null?o.ImgLeftSelected.effectChannel:""));
            writer.Write((o.ImgLeftSelected.ResourcePool != null?o.ImgLeftSelected.ResourcePool:""));
            writer.Write(o.ImgLeftSelected.SourceRectangle.X);
            writer.Write(o.ImgLeftSelected.SourceRectangle.Y);
            writer.Write(o.ImgLeftSelected.SourceRectangle.Width);
            writer.Write(o.ImgLeftSelected.SourceRectangle.Height);
            writer.Write(o.ImgLeftSelected.SourceRectangle.Location.X);
            writer.Write(o.ImgLeftSelected.SourceRectangle.Location.Y);
            writer.Write(o.ImgLeftSelected.Alpha);
            // ImgLeftPressed, same layout; the six image blocks run left unselected, selected,
            // pressed, then right in the same order.
            writer.Write((o.ImgLeftPressed.textureAsset != null?o.ImgLeftPressed.textureAsset:""));
            writer.Write((o.ImgLeftPressed.effectChannel != null?o.ImgLeftPressed.effectChannel:""));
            writer.Write((o.ImgLeftPressed.ResourcePool != null?o.ImgLeftPressed.ResourcePool:""));
            writer.Write(o.ImgLeftPressed.SourceRectangle.X);
            writer.Write(o.ImgLeftPressed.SourceRectangle.Y);
            writer.Write(o.ImgLeftPressed.SourceRectangle.Width);
            writer.Write(o.ImgLeftPressed.SourceRectangle.Height);
            writer.Write(o.ImgLeftPressed.SourceRectangle.Location.X);
            writer.Write(o.ImgLeftPressed.SourceRectangle.Location.Y);
            writer.Write(o.ImgLeftPressed.Alpha);
            // ImgRightUnselected, same layout.
            writer.Write((o.ImgRightUnselected.textureAsset != null?o.ImgRightUnselected.textureAsset:""));
            writer.Write((o.ImgRightUnselected.effectChannel != null?o.ImgRightUnselected.effectChannel:""));
            writer.Write((o.ImgRightUnselected.ResourcePool != null?o.ImgRightUnselected.ResourcePool:""));
            writer.Write(o.ImgRightUnselected.SourceRectangle.X);
            writer.Write(o.ImgRightUnselected.SourceRectangle.Y);
            writer.Write(o.ImgRightUnselected.SourceRectangle.Width);
            writer.Write(o.ImgRightUnselected.SourceRectangle.Height);
            writer.Write(o.ImgRightUnselected.SourceRectangle.Location.X);
            writer.Write(o.ImgRightUnselected.SourceRectangle.Location.Y);
            writer.Write(o.ImgRightUnselected.Alpha);
            // ImgRightSelected, same layout.
            writer.Write((o.ImgRightSelected.textureAsset != null?o.ImgRightSelected.textureAsset:""));
            writer.Write((o.ImgRightSelected.effectChannel != null?o.ImgRightSelected.effectChannel:""));
            writer.Write((o.ImgRightSelected.ResourcePool != null?o.ImgRightSelected.ResourcePool:""));
            writer.Write(o.ImgRightSelected.SourceRectangle.X);
            writer.Write(o.ImgRightSelected.SourceRectangle.Y);
            writer.Write(o.ImgRightSelected.SourceRectangle.Width);
            writer.Write(o.ImgRightSelected.SourceRectangle.Height);
            writer.Write(o.ImgRightSelected.SourceRectangle.Location.X);
            writer.Write(o.ImgRightSelected.SourceRectangle.Location.Y);
            writer.Write(o.ImgRightSelected.Alpha);
            // ImgRightPressed, the last image block.
            writer.Write((o.ImgRightPressed.textureAsset != null?o.ImgRightPressed.textureAsset:""));
            writer.Write((o.ImgRightPressed.effectChannel != null?o.ImgRightPressed.effectChannel:""));
            writer.Write((o.ImgRightPressed.ResourcePool != null?o.ImgRightPressed.ResourcePool:""));
            writer.Write(o.ImgRightPressed.SourceRectangle.X);
            writer.Write(o.ImgRightPressed.SourceRectangle.Y);
            writer.Write(o.ImgRightPressed.SourceRectangle.Width);
            writer.Write(o.ImgRightPressed.SourceRectangle.Height);
            writer.Write(o.ImgRightPressed.SourceRectangle.Location.X);
            writer.Write(o.ImgRightPressed.SourceRectangle.Location.Y);
            writer.Write(o.ImgRightPressed.Alpha);
            // Values uses the same flag and count scheme as ChildControls. Its items are plain
            // strings, and a null entry is written as "", so a list like ["a", null] reads back as
            // ["a", ""].
            writer.Write((o.Values != null));
            if((o.Values != null))
            {
                writer.Write(o.Values.Count);
                foreach (var item in o.Values)
                {
                    writer.Write((item != null?item:""));
                }
            }
            // ButtonSize has the same nested type as Position and is written the same way.
            this.SerializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(writer, o.ButtonSize);
            // TextVAling is an int and CaptionWidthFactor a float; they are the last two fields,
            // and DeserializeInner reads them with ReadInt32 and ReadSingle.
            writer.Write(o.TextVAling);
            writer.Write(o.CaptionWidthFactor);
        }
        public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
        {
            // Same cast as in SerializeInner: a target that is not a RuleList makes o null, and
            // the next line throws.
            global::RotoGame.Logic.RotoEditor.UI.Controls.RuleList o = targetObj as global::RotoGame.Logic.RotoEditor.UI.Controls.RuleList;
            // Every string comes back as written, so a field that was null when saved is now "".
            o.UIName = reader.ReadString();
            // The flag decides between a fresh list and null. Either way it replaces whatever
            // ChildControls the target held, including one set up by its constructor.
            if((reader.ReadBoolean()))
            {
                o.ChildControls = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::Tomahawk.Runtime.Logic.UI.XUIControl>();
                // The loop runs while the count is above zero, so a count of zero or less yields
                // an empty list and reads no items.
                int _count_ = reader.ReadInt32();
                while (_count_ > 0)
                {
                    // Children are added in stream order, which keeps their original order.
                    o.ChildControls.Add(this.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIControl>(reader));
                    _count_--;
                }
            }
            else
            {
                // A false flag means the list was null when written, and it is restored as null.
                o.ChildControls = null;
            }
            // The nested objects are read in the same order they were written: Position, then
            // EffectChannel, FocusReferences, CanHaveFocus and the two text components.
            o.Position = this.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
            o.EffectChannel = reader.ReadString();
            o.FocusReferences = this.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.FocusReference>(reader);
            o.CanHaveFocus = reader.ReadBoolean();
            o.TextComponent = this.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.Components.TextComponent>(reader);
            o.ValueTextComponent = this.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.Components.TextComponent>(reader);
            {
                // Each image is built in its own brace block so the names _value_, _value2_ and
                // _value3_ can be reused. The block fills a new ImageComponent and only then
                // assigns it to the control's property.
                global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent _value_ = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
                _value_.textureAsset = reader.ReadString();
                _value_.effectChannel = reader.ReadString();
                _value_.ResourcePool = reader.ReadString();
                // The rectangle starts zeroed and then receives the four ints in the order they
                // were written.
                global::Microsoft.Xna.Framework.Rectangle _value2_ = new global::Microsoft.Xna.Framework.Rectangle();
                _value2_.X = reader.ReadInt32();
                _value2_.Y = reader.ReadInt32();
                _value2_.Width = reader.ReadInt32();
                _value2_.Height = reader.ReadInt32();
                global::Microsoft.Xna.Framework.Point _value3_ = new global::Microsoft.Xna.Framework.Point();
                _value3_.X = reader.ReadInt32();
                _value3_.Y = reader.ReadInt32();
                // Assigning Location sets X and Y again from the second pair read, so the two
                // copies in the stream must agree or the later pair wins.
                _value2_.Location = _value3_;
                _value_.SourceRectangle = _value2_;
                // One byte for Alpha, matching the writer.
                _value_.Alpha = reader.ReadByte();
                // ImgLeftUnselected is the first of the six image blocks.
                o.ImgLeftUnselected = _value_;
            }
            {
                // ImgLeftSelected, same layout.
                global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent _value_ = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
                _value_.textureAsset = reader.ReadString();
                _value_.effectChannel = reader.ReadString();
                _value_.ResourcePool = reader.ReadString();
                global::Microsoft.Xna.Framework.Rectangle _value2_ = new global::Microsoft.Xna.Framework.Rectangle();
                _value2_.X = reader.ReadInt32();
                _value2_.Y = reader.ReadInt32();
                _value2_.Width = reader.ReadInt32();
                _value2_.Height = reader.ReadInt32();
                global::Microsoft.Xna.Framework.Point _value3_ = new global::Microsoft.Xna.Framework.Point();
                _value3_.X = reader.ReadInt32();
                _value3_.Y = reader.ReadInt32();
                _value2_.Location = _value3_;
                _value_.SourceRectangle = _value2_;
                _value_.Alpha = reader.ReadByte();
                o.ImgLeftSelected = _value_;
            }
            {
                // ImgLeftPressed, same layout.
                global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent _value_ = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
                _value_.textureAsset = reader.ReadString();
                _value_.effectChannel = reader.ReadString();
                _value_.ResourcePool = reader.ReadString();
                global::Microsoft.Xna.Framework.Rectangle _value2_ = new global::Microsoft.Xna.Framework.Rectangle();
                _value2_.X = reader.ReadInt32();
                _value2_.Y = reader.ReadInt32();
                _value2_.Width = reader.ReadInt32();
                _value2_.Height = reader.ReadInt32();
                global::Microsoft.Xna.Framework.Point _value3_ = new global::Microsoft.Xna.Framework.Point();
                _value3_.X = reader.ReadInt32();
                _value3_.Y = reader.ReadInt32();
                _value2_.Location = _value3_;
                _value_.SourceRectangle = _value2_;
                _value_.Alpha = reader.ReadByte();
                o.ImgLeftPressed = _value_;
            }
            {
                // ImgRightUnselected, same layout.
                global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent _value_ = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
                _value_.textureAsset = reader.ReadString();
                _value_.effectChannel = reader.ReadString();
                _value_.ResourcePool = reader.ReadString();
                global::Microsoft.Xna.Framework.Rectangle _value2_ = new global::Microsoft.Xna.Framework.Rectangle();
                _value2_.X = reader.ReadInt32();
                _value2_.Y = reader.ReadInt32();
                _value2_.Width = reader.ReadInt32();
                _value2_.Height = reader.ReadInt32();
                global::Microsoft.Xna.Framework.Point _value3_ = new global::Microsoft.Xna.Framework.Point();
                _value3_.X = reader.ReadInt32();
                _value3_.Y = reader.ReadInt32();
                _value2_.Location = _value3_;
                _value_.SourceRectangle = _value2_;
                _value_.Alpha = reader.ReadByte();
                o.ImgRightUnselected = _value_;
            }
            {
                // ImgRightSelected, same layout.
                global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent _value_ = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
                _value_.textureAsset = reader.ReadString();
                _value_.effectChannel = reader.ReadString();
                _value_.ResourcePool = reader.ReadString();
                global::Microsoft.Xna.Framework.Rectangle _value2_ = new global::Microsoft.Xna.Framework.Rectangle();
                _value2_.X = reader.ReadInt32();
                _value2_.Y = reader.ReadInt32();
                _value2_.Width = reader.ReadInt32();
                _value2_.Height = reader.ReadInt32();
                global::Microsoft.Xna.Framework.Point _value3_ = new global::Microsoft.Xna.Framework.Point();
                _value3_.X = reader.ReadInt32();
                _value3_.Y = reader.ReadInt32();
                _value2_.Location = _value3_;
                _value_.SourceRectangle = _value2_;
                _value_.Alpha = reader.ReadByte();
                o.ImgRightSelected = _value_;
            }
            {
                // ImgRightPressed, the last image block; any change to the image layout must be
                // made in all six blocks and in the writer.
                global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent _value_ = new global::Tomahawk.Runtime.Logic.UI.Components.ImageComponent();
                _value_.textureAsset = reader.ReadString();
                _value_.effectChannel = reader.ReadString();
                _value_.ResourcePool = reader.ReadString();
                global::Microsoft.Xna.Framework.Rectangle _value2_ = new global::Microsoft.Xna.Framework.Rectangle();
                _value2_.X = reader.ReadInt32();
                _value2_.Y = reader.ReadInt32();
                _value2_.Width = reader.ReadInt32();
                _value2_.Height = reader.ReadInt32();
                global::Microsoft.Xna.Framework.Point _value3_ = new global::Microsoft.Xna.Framework.Point();
                _value3_.X = reader.ReadInt32();
                _value3_.Y = reader.ReadInt32();
                _value2_.Location = _value3_;
                _value_.SourceRectangle = _value2_;
                _value_.Alpha = reader.ReadByte();
                o.ImgRightPressed = _value_;
            }
            // Values is restored the same way as ChildControls: true gives a new list, false gives
            // null.
            if((reader.ReadBoolean()))
            {
                o.Values = new global::Tomahawk.Serialization.SerialBoost.SerializableList<string>();
                int _count_ = reader.ReadInt32();
                while (_count_ > 0)
                {
                    // Entries that were null when written come back as empty strings.
                    o.Values.Add(reader.ReadString());
                    _count_--;
                }
            }
            else
            {
                o.Values = null;
            }
            // ButtonSize is read with the same type argument it was written with.
            o.ButtonSize = this.DeserializeObjectField<global::Tomahawk.Runtime.Logic.UI.XUIPlaceableControl.PositioningInfo>(reader);
            // TextVAling and CaptionWidthFactor end the record. Reading them in any other order,
            // or with other widths, would misread both of them.
            o.TextVAling = reader.ReadInt32();
            o.CaptionWidthFactor = reader.ReadSingle();
        }
    }
}
