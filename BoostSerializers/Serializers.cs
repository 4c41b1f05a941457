/*
 * Binary serializers for engine settings and loading-screen types, with one BoostSerializer
 * subclass per type. Each subclass pairs a write routine with a read routine that must handle the
 * same fields in the same order with the same value types. Serialize only forwards to
 * SerializeInner, so an object's record is the bare run of field values, with no field tags. The
 * only extra data is a presence flag and count before each list. Nested objects (the timeline,
 * controls and child controls) go through the inherited SerializeObjectField and
 * DeserializeObjectField helpers, so a loading screen's control tree is written as nested records.
 * Strings are written with null replaced by empty.
 */
using System;
using System.Linq;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using Tomahawk.Runtime;
using Tomahawk.Runtime.Components;
using Tomahawk.Runtime.Console;
using Tomahawk.Runtime.Input;
using Tomahawk.Runtime.LoadingScreens;
using Tomahawk.Runtime.Logic.UI;
using Tomahawk.Runtime.Timeline;
using Microsoft.Xna.Framework;


namespace BoostSerializers
{
    /// <summary>
    /// Handles FramerateParameters, whose record is just the three values reached through
    /// OverlayParameters: enabled, then X, then Y.
    /// </summary>
    public class Tomahawk_Runtime_Components_FramerateParameters : BoostSerializer
    {
        /// <summary>
        /// TypeName returns the full namespace-qualified name of the handled type, and
        /// ShortTypeName returns the bare class name; both are fixed strings.
        /// </summary>
        public override string TypeName { get { return "Tomahawk.Runtime.Components.FramerateParameters"; } }

    	public override string ShortTypeName { get { return "FramerateParameters"; } }

    	
    	/// <summary>
    	/// Returns a new object built by the parameterless constructor. DeserializeInner then
    	/// overwrites all three serialized fields, so constructor defaults for them do not survive
    	/// a read.
    	/// </summary>
    	public override object CreateInstance()
    	{
    		return new Tomahawk.Runtime.Components.FramerateParameters();
    	}
    	
    	/// <summary>
    	/// Adds nothing before or after the fields, so the bytes for one object are exactly what
    	/// SerializeInner writes.
    	/// </summary>
    	public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		SerializeInner(obj2Serialize, writer);
    	}
    	
    	/// <summary>
    	/// If the argument is not a FramerateParameters, the as-cast yields null and the first
    	/// member access throws NullReferenceException before anything is written.
    	/// </summary>
    	public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		var obj = obj2Serialize as Tomahawk.Runtime.Components.FramerateParameters;
    		{
    			// Each value is cast to OverlayParameters before its member is read, and the
    			// reader assigns the same members through the same cast, so both sides agree on
    			// which fields these are.
    			writer.Write((obj as Tomahawk.Runtime.Components.OverlayParameters).enabled);
    		}
    		{
    			// X and Y are read back with ReadSingle, so their Write calls must keep taking
    			// floats; a change of type here without the same change in DeserializeInner would
    			// shift every later value.
    			writer.Write((obj as Tomahawk.Runtime.Components.OverlayParameters).X);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.Components.OverlayParameters).Y);
    		}
    	}
    	
    	/// <summary>
    	/// Consumes values in exactly the order SerializeInner wrote them: a Boolean and then two
    	/// Singles. Reading them in any other order would misread the record and leave the stream
    	/// at the wrong offset for whatever follows it.
    	/// </summary>
    	public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    	{
    		// The target must already exist (for example from CreateInstance); a null or wrongly
    		// typed target makes the cast yield null, and the first assignment throws.
    		var obj = targetObj as Tomahawk.Runtime.Components.FramerateParameters;
    		{
    			(obj as Tomahawk.Runtime.Components.OverlayParameters).enabled = reader.ReadBoolean();
    		}
    		{
    			(obj as Tomahawk.Runtime.Components.OverlayParameters).X = reader.ReadSingle();
    		}
    		{
    			(obj as Tomahawk.Runtime.Components.OverlayParameters).Y = reader.ReadSingle();
    		}
    	}
    }
}

namespace BoostSerializers
{
    /// <summary>
    /// Handles FreeCamParameters, writing the same three OverlayParameters values as the framerate
    /// serializer and then two speeds of its own.
    /// </summary>
    public class Tomahawk_Runtime_Components_FreeCamParameters : BoostSerializer
    {
        public override string TypeName { get { return "Tomahawk.Runtime.Components.FreeCamParameters"; } }

    	public override string ShortTypeName { get { return "FreeCamParameters"; } }

    	
    	public override object CreateInstance()
    	{
    		return new Tomahawk.Runtime.Components.FreeCamParameters();
    	}
    	
    	public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		SerializeInner(obj2Serialize, writer);
    	}
    	
    	public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		var obj = obj2Serialize as Tomahawk.Runtime.Components.FreeCamParameters;
    		{
    			writer.Write((obj as Tomahawk.Runtime.Components.OverlayParameters).enabled);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.Components.OverlayParameters).X);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.Components.OverlayParameters).Y);
    		}
    		{
    			// The type's own fields come after the three shared values, so the first part of
    			// this record has the same layout as a FramerateParameters record.
    			writer.Write(obj.movementSpeed);
    		}
    		{
    			writer.Write(obj.rotationSpeed);
    		}
    	}
    	
    	public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    	{
    		var obj = targetObj as Tomahawk.Runtime.Components.FreeCamParameters;
    		{
    			(obj as Tomahawk.Runtime.Components.OverlayParameters).enabled = reader.ReadBoolean();
    		}
    		{
    			(obj as Tomahawk.Runtime.Components.OverlayParameters).X = reader.ReadSingle();
    		}
    		{
    			(obj as Tomahawk.Runtime.Components.OverlayParameters).Y = reader.ReadSingle();
    		}
    		{
    			// Both speeds are read as Singles, matching the float writes in SerializeInner,
    			// and in the same order: movement first, then rotation.
    			obj.movementSpeed = reader.ReadSingle();
    		}
    		{
    			obj.rotationSpeed = reader.ReadSingle();
    		}
    	}
    }
}

namespace BoostSerializers
{
    /// <summary>
    /// Handles InfoParameters with the same three-value layout (enabled, X, Y) as the framerate
    /// serializer; the two classes differ only in the type they create and cast to.
    /// </summary>
    public class Tomahawk_Runtime_Components_InfoParameters : BoostSerializer
    {
        public override string TypeName { get { return "Tomahawk.Runtime.Components.InfoParameters"; } }

    	public override string ShortTypeName { get { return "InfoParameters"; } }

    	
    	public override object CreateInstance()
    	{
    		return new Tomahawk.Runtime.Components.InfoParameters();
    	}
    	
    	public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		SerializeInner(obj2Serialize, writer);
    	}
    	
    	public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		var obj = obj2Serialize as Tomahawk.Runtime.Components.InfoParameters;
    		{
    			writer.Write((obj as Tomahawk.Runtime.Components.OverlayParameters).enabled);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.Components.OverlayParameters).X);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.Components.OverlayParameters).Y);
    		}
    	}
    	
    	public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    	{
    		var obj = targetObj as Tomahawk.Runtime.Components.InfoParameters;
    		{
    			(obj as Tomahawk.Runtime.Components.OverlayParameters).enabled = reader.ReadBoolean();
    		}
    		{
    			(obj as Tomahawk.Runtime.Components.OverlayParameters).X = reader.ReadSingle();
    		}
    		{
    			(obj as Tomahawk.Runtime.Components.OverlayParameters).Y = reader.ReadSingle();
    		}
    	}
    }
}

namespace BoostSerializers
{
    /// <summary>
    /// Handles ConsoleParameters as a Boolean followed by one string.
    /// </summary>
    public class Tomahawk_Runtime_Console_ConsoleParameters : BoostSerializer
    {
        public override string TypeName { get { return "Tomahawk.Runtime.Console.ConsoleParameters"; } }

    	public override string ShortTypeName { get { return "ConsoleParameters"; } }

    	
    	public override object CreateInstance()
    	{
    		return new Tomahawk.Runtime.Console.ConsoleParameters();
    	}
    	
    	public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		SerializeInner(obj2Serialize, writer);
    	}
    	
    	public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		var obj = obj2Serialize as Tomahawk.Runtime.Console.ConsoleParameters;
    		{
    			writer.Write(obj.enabled);
    		}
    		{
    			// A null font is written as an empty string, so after a round trip the font is
    			// empty rather than null.
    			writer.Write(obj.font ?? "");
    		}
    	}
    	
    	public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    	{
    		var obj = targetObj as Tomahawk.Runtime.Console.ConsoleParameters;
    		{
    			obj.enabled = reader.ReadBoolean();
    		}
    		{
    			// ReadString always assigns a string here, so code that tested font for null to
    			// mean "no font" would now see an empty string instead.
    			obj.font = reader.ReadString();
    		}
    	}
    }
}

namespace BoostSerializers
{
    /// <summary>
    /// Handles RumbleEffect as three strings followed by one float.
    /// </summary>
    public class Tomahawk_Runtime_Input_InputManager_RumbleEffect : BoostSerializer
    {
        public override string TypeName { get { return "Tomahawk.Runtime.Input.InputManager.RumbleEffect"; } }

    	public override string ShortTypeName { get { return "RumbleEffect"; } }

    	
    	public override object CreateInstance()
    	{
    		return new Tomahawk.Runtime.Input.InputManager.RumbleEffect();
    	}
    	
    	public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		SerializeInner(obj2Serialize, writer);
    	}
    	
    	public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		var obj = obj2Serialize as Tomahawk.Runtime.Input.InputManager.RumbleEffect;
    		{
    			// Each of the three strings is written with null replaced by empty, so none of
    			// Name, LeftCurveAsset or RightCurveAsset reads back as null.
    			writer.Write(obj.Name ?? "");
    		}
    		{
    			writer.Write(obj.LeftCurveAsset ?? "");
    		}
    		{
    			writer.Write(obj.RightCurveAsset ?? "");
    		}
    		{
    			// Duration is written last and read with ReadSingle, so it must remain a float on
    			// both sides.
    			writer.Write(obj.Duration);
    		}
    	}
    	
    	public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    	{
    		var obj = targetObj as Tomahawk.Runtime.Input.InputManager.RumbleEffect;
    		{
    			obj.Name = reader.ReadString();
    		}
    		{
    			obj.LeftCurveAsset = reader.ReadString();
    		}
    		{
    			obj.RightCurveAsset = reader.ReadString();
    		}
    		{
    			obj.Duration = reader.ReadSingle();
    		}
    	}
    }
}

namespace BoostSerializers
{
    /// <summary>
    /// Handles LoadingScreen: a background flag and colour, then a timeline, then an optional list
    /// of controls.
    /// </summary>
    public class Tomahawk_Runtime_LoadingScreens_LoadingScreen : BoostSerializer
    {
        public override string TypeName { get { return "Tomahawk.Runtime.LoadingScreens.LoadingScreen"; } }

    	public override string ShortTypeName { get { return "LoadingScreen"; } }

    	
    	public override object CreateInstance()
    	{
    		return new Tomahawk.Runtime.LoadingScreens.LoadingScreen();
    	}
    	
    	public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		SerializeInner(obj2Serialize, writer);
    	}
    	
    	public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		var obj = obj2Serialize as Tomahawk.Runtime.LoadingScreens.LoadingScreen;
    		{
    			writer.Write(obj.BackgroundEnabled);
    		}
    		{
    			// The colour is stored as four single bytes in the order R, G, B, A;
    			// DeserializeInner reads them back with ReadByte in that same order.
    			writer.Write(obj.BackgroundColor.R);
    		}
    		{
    			writer.Write(obj.BackgroundColor.G);
    		}
    		{
    			writer.Write(obj.BackgroundColor.B);
    		}
    		{
    			writer.Write(obj.BackgroundColor.A);
    		}
    		// The timeline is handed to the inherited helper with its declared type. The record
    		// shape for the timeline, including how a null timeline is written, is decided there
    		// and not in this class.
    		SerializeObjectField<Tomahawk.Runtime.Timeline.Timeline>(writer, obj.Timeline);
    		{
    			// A presence flag comes before the list so that a null list and an empty list stay
    			// distinct. A null list writes only false. An empty list writes true and then a
    			// count of 0, and it reads back as an empty list.
    			writer.Write(obj.Controls != null);
    			if(obj.Controls != null)
    			{
    				// The count precedes the items so the reader knows how many nested records to
    				// consume. For example, three controls write true, then 3, then three control
    				// records one after another.
    				writer.Write(obj.Controls.Count);
    				foreach(var item in obj.Controls)
    				{
    					// Each control goes through the helper as UIControl, which is how the
    					// UIImage and UIText records below end up nested inside this one.
    					SerializeObjectField<Tomahawk.Runtime.LoadingScreens.UIControl>(writer, item);
    				}
    			}
    		}
    	}
    	
    	public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    	{
    		var obj = targetObj as Tomahawk.Runtime.LoadingScreens.LoadingScreen;
    		{
    			obj.BackgroundEnabled = reader.ReadBoolean();
    		}
    		{
    			// Each channel is assigned directly on BackgroundColor, which changes the colour
    			// stored in the object one byte at a time.
    			obj.BackgroundColor.R = reader.ReadByte();
    		}
    		{
    			obj.BackgroundColor.G = reader.ReadByte();
    		}
    		{
    			obj.BackgroundColor.B = reader.ReadByte();
    		}
    		{
    			obj.BackgroundColor.A = reader.ReadByte();
    		}
    		// The timeline must be read at this exact position, between the colour bytes and the
    		// list flag, to mirror the write order.
    		obj.Timeline = DeserializeObjectField<Tomahawk.Runtime.Timeline.Timeline>(reader);
    		// When the flag is false the list is set to null; when it is true a new list replaces
    		// whatever CreateInstance may have placed there.
    		if(reader.ReadBoolean())
    		{
    			obj.Controls = new SerializableList<Tomahawk.Runtime.LoadingScreens.UIControl>();
    			// The loop runs count times and adds one decoded control per pass. With a count of
    			// 2 it runs for i = 2 and i = 1 and then stops at 0. A zero or negative count
    			// leaves the new list empty.
    			var i = reader.ReadInt32();
    			while(i > 0)
    			{
    				obj.Controls.Add(DeserializeObjectField<Tomahawk.Runtime.LoadingScreens.UIControl>(reader));
    				i -= 1;
    			}
    		}
    		else
    		{
    			// Explicitly clears the list, so a target that already held controls does not keep
    			// them when the stream says there are none.
    			obj.Controls = null;
    		}
    	}
    }
}

namespace BoostSerializers
{
    /// <summary>
    /// Handles UIImage: first the fields reached through UIControl, then the image's flip flags,
    /// tint colour and texture name.
    /// </summary>
    public class Tomahawk_Runtime_LoadingScreens_UIImage : BoostSerializer
    {
        public override string TypeName { get { return "Tomahawk.Runtime.LoadingScreens.UIImage"; } }

    	public override string ShortTypeName { get { return "UIImage"; } }

    	
    	public override object CreateInstance()
    	{
    		return new Tomahawk.Runtime.LoadingScreens.UIImage();
    	}
    	
    	public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		SerializeInner(obj2Serialize, writer);
    	}
    	
    	public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		var obj = obj2Serialize as Tomahawk.Runtime.LoadingScreens.UIImage;
    		{
    			// These UIControl values are written in the same order as in the UIText serializer
    			// below, so a change to the shared fields must be made in both classes and in both
    			// directions.
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Name ?? "");
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Visible);
    		}
    		{
    			// Left, Top, Width and Height are read back with ReadInt32, so they must stay
    			// integers, while Rotation, and later Depth, are read as Singles.
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Left);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Top);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Width);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Height);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Rotation);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Localized);
    		}
    		{
    			// Scale and Origin are each split into X then Y; the reader reads both as Singles
    			// and assigns the components in place.
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Scale.X);
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Scale.Y);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Origin.X);
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Origin.Y);
    		}
    		{
    			// Child controls use the same flag, count and nested-record scheme as the loading
    			// screen's control list, so a control tree is written depth first through
    			// SerializeObjectField.
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).children != null);
    			if((obj as Tomahawk.Runtime.LoadingScreens.UIControl).children != null)
    			{
    				writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).children.Count);
    				foreach(var item in (obj as Tomahawk.Runtime.LoadingScreens.UIControl).children)
    				{
    					SerializeObjectField<Tomahawk.Runtime.LoadingScreens.UIControl>(writer, item);
    				}
    			}
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).EffectChannel ?? "");
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Depth);
    		}
    		{
    			// The image's own fields start here, after Depth; both flip flags are Booleans.
    			writer.Write(obj.FlipHorizontally);
    		}
    		{
    			writer.Write(obj.FlipVertically);
    		}
    		{
    			// The tint colour is four bytes in R, G, B, A order, matching the four ReadByte
    			// calls in DeserializeInner.
    			writer.Write(obj.Color.R);
    		}
    		{
    			writer.Write(obj.Color.G);
    		}
    		{
    			writer.Write(obj.Color.B);
    		}
    		{
    			writer.Write(obj.Color.A);
    		}
    		{
    			// The texture name is written last, with null replaced by empty.
    			writer.Write(obj.TextureName ?? "");
    		}
    	}
    	
    	/// <summary>
    	/// Mirrors SerializeInner value for value: the UIControl prefix, the children block,
    	/// EffectChannel and Depth, then the image fields. Each nested child is fully consumed
    	/// before EffectChannel is read.
    	/// </summary>
    	public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    	{
    		var obj = targetObj as Tomahawk.Runtime.LoadingScreens.UIImage;
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Name = reader.ReadString();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Visible = reader.ReadBoolean();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Left = reader.ReadInt32();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Top = reader.ReadInt32();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Width = reader.ReadInt32();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Height = reader.ReadInt32();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Rotation = reader.ReadSingle();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Localized = reader.ReadBoolean();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Scale.X = reader.ReadSingle();
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Scale.Y = reader.ReadSingle();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Origin.X = reader.ReadSingle();
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Origin.Y = reader.ReadSingle();
    		}
    		// A false flag sets children to null; a true flag builds a new list from the count
    		// that follows. A negative count yields an empty list.
    		if(reader.ReadBoolean())
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).children = new SerializableList<Tomahawk.Runtime.LoadingScreens.UIControl>();
    			var i = reader.ReadInt32();
    			while(i > 0)
    			{
    				(obj as Tomahawk.Runtime.LoadingScreens.UIControl).children.Add(DeserializeObjectField<Tomahawk.Runtime.LoadingScreens.UIControl>(reader));
    				i -= 1;
    			}
    		}
    		else
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).children = null;
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).EffectChannel = reader.ReadString();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Depth = reader.ReadSingle();
    		}
    		{
    			// Reached only after every child record has been read, because the children block
    			// comes before these fields in the stream.
    			obj.FlipHorizontally = reader.ReadBoolean();
    		}
    		{
    			obj.FlipVertically = reader.ReadBoolean();
    		}
    		{
    			obj.Color.R = reader.ReadByte();
    		}
    		{
    			obj.Color.G = reader.ReadByte();
    		}
    		{
    			obj.Color.B = reader.ReadByte();
    		}
    		{
    			obj.Color.A = reader.ReadByte();
    		}
    		{
    			obj.TextureName = reader.ReadString();
    		}
    	}
    }
}

namespace BoostSerializers
{
    /// <summary>
    /// Handles UIText: the same UIControl prefix as UIImage, then shadow settings, alignment, font
    /// settings and the text itself.
    /// </summary>
    public class Tomahawk_Runtime_LoadingScreens_UIText : BoostSerializer
    {
        public override string TypeName { get { return "Tomahawk.Runtime.LoadingScreens.UIText"; } }

    	public override string ShortTypeName { get { return "UIText"; } }

    	
    	public override object CreateInstance()
    	{
    		return new Tomahawk.Runtime.LoadingScreens.UIText();
    	}
    	
    	public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		SerializeInner(obj2Serialize, writer);
    	}
    	
    	public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    	{
    		var obj = obj2Serialize as Tomahawk.Runtime.LoadingScreens.UIText;
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Name ?? "");
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Visible);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Left);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Top);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Width);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Height);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Rotation);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Localized);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Scale.X);
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Scale.Y);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Origin.X);
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Origin.Y);
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).children != null);
    			if((obj as Tomahawk.Runtime.LoadingScreens.UIControl).children != null)
    			{
    				writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).children.Count);
    				foreach(var item in (obj as Tomahawk.Runtime.LoadingScreens.UIControl).children)
    				{
    					SerializeObjectField<Tomahawk.Runtime.LoadingScreens.UIControl>(writer, item);
    				}
    			}
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).EffectChannel ?? "");
    		}
    		{
    			writer.Write((obj as Tomahawk.Runtime.LoadingScreens.UIControl).Depth);
    		}
    		{
    			// The text-specific fields begin here, after the shared prefix, in this order:
    			// shadow flag, shadow offset, shadow colour, alignment, font name, font scale,
    			// font colour and text.
    			writer.Write(obj.ShadowEnabled);
    		}
    		{
    			// The shadow offset is written as X then Y, and both are read back with ReadInt32,
    			// unlike Scale and Origin, which are read as floats.
    			writer.Write(obj.ShadowDisplacement.X);
    			writer.Write(obj.ShadowDisplacement.Y);
    		}
    		{
    			writer.Write(obj.ShadowColor.R);
    		}
    		{
    			writer.Write(obj.ShadowColor.G);
    		}
    		{
    			writer.Write(obj.ShadowColor.B);
    		}
    		{
    			writer.Write(obj.ShadowColor.A);
    		}
    		{
    			// The alignment is stored as its underlying integer value; for example, a member
    			// whose value is 2 is written as the Int32 2 and cast back on read.
    			writer.Write((int)obj.Alignment);
    		}
    		{
    			// The font name is written with null replaced by empty; the font scale that
    			// follows is a float.
    			writer.Write(obj.FontName ?? "");
    		}
    		{
    			writer.Write(obj.FontScale);
    		}
    		{
    			writer.Write(obj.FontColor.R);
    		}
    		{
    			writer.Write(obj.FontColor.G);
    		}
    		{
    			writer.Write(obj.FontColor.B);
    		}
    		{
    			writer.Write(obj.FontColor.A);
    		}
    		{
    			// The text is written last, so DeserializeInner reads it after the four font
    			// colour bytes.
    			writer.Write(obj.Text ?? "");
    		}
    	}
    	
    	public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    	{
    		var obj = targetObj as Tomahawk.Runtime.LoadingScreens.UIText;
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Name = reader.ReadString();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Visible = reader.ReadBoolean();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Left = reader.ReadInt32();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Top = reader.ReadInt32();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Width = reader.ReadInt32();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Height = reader.ReadInt32();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Rotation = reader.ReadSingle();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Localized = reader.ReadBoolean();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Scale.X = reader.ReadSingle();
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Scale.Y = reader.ReadSingle();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Origin.X = reader.ReadSingle();
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Origin.Y = reader.ReadSingle();
    		}
    		if(reader.ReadBoolean())
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).children = new SerializableList<Tomahawk.Runtime.LoadingScreens.UIControl>();
    			var i = reader.ReadInt32();
    			while(i > 0)
    			{
    				(obj as Tomahawk.Runtime.LoadingScreens.UIControl).children.Add(DeserializeObjectField<Tomahawk.Runtime.LoadingScreens.UIControl>(reader));
    				i -= 1;
    			}
    		}
    		else
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).children = null;
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).EffectChannel = reader.ReadString();
    		}
    		{
    			(obj as Tomahawk.Runtime.LoadingScreens.UIControl).Depth = reader.ReadSingle();
    		}
    		{
    			obj.ShadowEnabled = reader.ReadBoolean();
    		}
    		{
    			// The offset is built in a local Point from two Int32 reads and assigned once,
    			// which works whether ShadowDisplacement is a field or a property.
    			Microsoft.Xna.Framework.Point pt = new Microsoft.Xna.Framework.Point();
    			pt.X = reader.ReadInt32();
    			pt.Y = reader.ReadInt32();
    			obj.ShadowDisplacement = pt;
    		}
    		{
    			obj.ShadowColor.R = reader.ReadByte();
    		}
    		{
    			obj.ShadowColor.G = reader.ReadByte();
    		}
    		{
    			obj.ShadowColor.B = reader.ReadByte();
    		}
    		{
    			obj.ShadowColor.A = reader.ReadByte();
    		}
    		{
    			// The cast accepts any Int32, so a value with no named TextHAlign member is stored
    			// as is, without an error.
    			obj.Alignment = (Tomahawk.Runtime.Logic.UI.XStyleManager.TextHAlign)reader.ReadInt32();
    		}
    		{
    			obj.FontName = reader.ReadString();
    		}
    		{
    			obj.FontScale = reader.ReadSingle();
    		}
    		{
    			obj.FontColor.R = reader.ReadByte();
    		}
    		{
    			obj.FontColor.G = reader.ReadByte();
    		}
    		{
    			obj.FontColor.B = reader.ReadByte();
    		}
    		{
    			obj.FontColor.A = reader.ReadByte();
    		}
    		{
    			// ReadString assigns the string stored in the stream, so a null text from before
    			// serialization comes back as an empty string.
    			obj.Text = reader.ReadString();
    		}
    	}
    }
}
