/*
 * Converts several engine configuration and component objects to and from a compact binary stream,
 * with one BoostSerializer subclass per type. Each subclass reports a full and a short type name
 * and builds an empty instance for the reader to fill. It writes the object's fields in a fixed
 * order through SerializeInner and reads them back in that same order through DeserializeInner. No
 * field names or tags go into the stream, so a record can only be read when writer and reader
 * agree on every field's order and width. Null strings are written as empty strings, lists carry a
 * presence flag and a count, and nested objects pass through the base class's SerializeObjectField
 * and DeserializeObjectField helpers.
 */
using System;
using Tomahawk.Runtime.Components;
using Tomahawk.Runtime.Logic;
using static Tomahawk.Runtime.Logic.XEngineConfiguration;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Serialization.SerialBoost.IO;
using static Tomahawk.Runtime.Rendering.Materials.SASMaterial;
using Tomahawk.Runtime.Rendering;
using BoostSerializers;

namespace BoostSerializers
{
/// <summary>
/// Handles the debug console settings, whose whole record is a single Boolean.
/// </summary>
public class Tomahawk_Runtime_Logic_XEngineConfiguration_DebugConsoleConfiguration : BoostSerializer
{
	/// <summary>
	/// Full dotted name of the handled type, with the enclosing class and the nested class joined
	/// by dots.
	/// </summary>
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XEngineConfiguration.DebugConsoleConfiguration"; }
    }
    
    /// <summary>
    /// Only the last segment of TypeName, without namespace or enclosing class.
    /// </summary>
    public override string ShortTypeName
    {
    	get { return "DebugConsoleConfiguration"; }
    }
    
	/// <summary>
	/// Returns a freshly constructed instance with the type's default field values, ready for
	/// DeserializeInner to overwrite the serialized fields.
	/// </summary>
	public override object CreateInstance()
    {
        return (DebugConsoleConfiguration) new DebugConsoleConfiguration();
   }

    /// <summary>
    /// Delegates straight to SerializeInner, so this serializer writes nothing of its own before or
    /// after the fields.
    /// </summary>
    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    /// <summary>
    /// The argument must be a DebugConsoleConfiguration: the as cast gives null for any other type,
    /// and reading enabled then throws a NullReferenceException.
    /// </summary>
    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as DebugConsoleConfiguration;
        writer.Write(input.enabled);
    }

    /// <summary>
    /// Mirrors SerializeInner with one ReadBoolean for the one Write of enabled; adding a field
    /// means adding a matching write and read at the same position in both methods.
    /// </summary>
    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as DebugConsoleConfiguration;
        obj.enabled = reader.ReadBoolean();
    }
}

/// <summary>
/// Stores one material name as the whole record.
/// </summary>
public class Tomahawk_Runtime_Logic_XEngineConfiguration_FallbackConfiguration : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XEngineConfiguration.FallbackConfiguration"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "FallbackConfiguration"; }
    }
    
	public override object CreateInstance()
    {
        return (FallbackConfiguration) new FallbackConfiguration();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as FallbackConfiguration;
        // A null MaterialName is written as an empty string, so after a round trip the field holds
        // an empty string rather than null.
        writer.Write((input.MaterialName != null ? input.MaterialName : ""));
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as FallbackConfiguration;
        // Reads back whatever string was written, so a name that was null on the way out arrives
        // as an empty string.
        obj.MaterialName = reader.ReadString();
    }
}

/// <summary>
/// Game loop timing settings: a Boolean followed by the target elapsed value.
/// </summary>
public class Tomahawk_Runtime_Logic_XEngineConfiguration_GameLoopConfiguration : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XEngineConfiguration.GameLoopConfiguration"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "GameLoopConfiguration"; }
    }
    
	public override object CreateInstance()
    {
        return (GameLoopConfiguration) new GameLoopConfiguration();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as GameLoopConfiguration;
        writer.Write(input.FixedStep);
        // TargetElapsed follows FixedStep, and the reader takes it with ReadSingle, so the writer
        // must emit a 4-byte single here directly after the flag.
        writer.Write(input.TargetElapsed);
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as GameLoopConfiguration;
        // Order matters: reading TargetElapsed first would decode the flag and the first bytes of
        // the float together as one wrong value.
        obj.FixedStep = reader.ReadBoolean();
        obj.TargetElapsed = reader.ReadSingle();
    }
}

/// <summary>
/// Pairs a manager type string with an archetype string.
/// </summary>
public class Tomahawk_Runtime_Logic_XEngineConfiguration_GameManagerReference : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XEngineConfiguration.GameManagerReference"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "GameManagerReference"; }
    }
    
	public override object CreateInstance()
    {
        return (GameManagerReference) new GameManagerReference();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as GameManagerReference;
        // Both strings are written even when null, as empty strings, so the record always holds
        // exactly two strings and the reader needs no presence check.
        writer.Write((input.ManagerType != null ? input.ManagerType : ""));
        writer.Write((input.ManagerArchetype != null ? input.ManagerArchetype : ""));
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as GameManagerReference;
        obj.ManagerType = reader.ReadString();
        obj.ManagerArchetype = reader.ReadString();
    }
}

/// <summary>
/// Bundles three parameter objects, each handed to the base class helpers instead of being written
/// field by field here.
/// </summary>
public class Tomahawk_Runtime_Logic_XEngineConfiguration_OverlayConfiguration : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XEngineConfiguration.OverlayConfiguration"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "OverlayConfiguration"; }
    }
    
	public override object CreateInstance()
    {
        return (OverlayConfiguration) new OverlayConfiguration();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as OverlayConfiguration;
        // Each parameter object goes through SerializeObjectField with its static type as the
        // generic argument, so that helper, not this method, decides how a nested object or a null
        // one is encoded.
        SerializeObjectField<FramerateParameters>(writer, input.framerate);
        SerializeObjectField<FreeCamParameters>(writer, input.freeCam);
        SerializeObjectField<InfoParameters>(writer, input.info);
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as OverlayConfiguration;
        // DeserializeObjectField must be called for the same types in the same order as the writes
        // (framerate, freeCam, info), or each read would consume the wrong nested record.
        obj.framerate = DeserializeObjectField<FramerateParameters>(reader);
        obj.freeCam = DeserializeObjectField<FreeCamParameters>(reader);
        obj.info = DeserializeObjectField<InfoParameters>(reader);
    }
}

/// <summary>
/// Physics settings, stored as a single enabled flag with the same layout as the debug console
/// record.
/// </summary>
public class Tomahawk_Runtime_Logic_XEngineConfiguration_PhysicsConfiguration : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XEngineConfiguration.PhysicsConfiguration"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "PhysicsConfiguration"; }
    }
    
	public override object CreateInstance()
    {
        return (PhysicsConfiguration) new PhysicsConfiguration();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as PhysicsConfiguration;
        writer.Write(input.enabled);
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as PhysicsConfiguration;
        obj.enabled = reader.ReadBoolean();
    }
}

/// <summary>
/// Video settings in nine fields: vsync, sample mode, four 32-bit sizes, fullscreen and two shader
/// names.
/// </summary>
public class Tomahawk_Runtime_Logic_XEngineConfiguration_VideoConfiguration : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XEngineConfiguration.VideoConfiguration"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "VideoConfiguration"; }
    }
    
	public override object CreateInstance()
    {
        return (VideoConfiguration) new VideoConfiguration();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as VideoConfiguration;
        writer.Write(input.vsync);
        // The enum is converted to int so it takes a fixed 4 bytes, and the reader casts the Int32
        // straight back.
        writer.Write((int)input.multisampling);
        // Screen size comes before virtual canvas size, each width before height; for a 1280 by
        // 720 screen on a 1920 by 1080 canvas the four ints go out as 1280, 720, 1920, 1080.
        writer.Write(input.screenWidth);
        writer.Write(input.screenHeight);
        writer.Write(input.virtualCanvasWidth);
        writer.Write(input.virtualCanvasHeight);
        writer.Write(input.fullscreen);
        // The shader names are the last two entries, and null names become empty strings as
        // elsewhere.
        writer.Write((input.sceneShaderName != null ? input.sceneShaderName : ""));
        writer.Write((input.objectShaderOverrideName != null ? input.objectShaderOverrideName : ""));
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as VideoConfiguration;
        obj.vsync = reader.ReadBoolean();
        // C# accepts any Int32 in an enum cast, so a stored value outside the defined members
        // yields an unnamed MultiSampleType value rather than an error.
        obj.multisampling = (MultiSampleType) reader.ReadInt32();
        obj.screenWidth = reader.ReadInt32();
        obj.screenHeight = reader.ReadInt32();
        obj.virtualCanvasWidth = reader.ReadInt32();
        obj.virtualCanvasHeight = reader.ReadInt32();
        obj.fullscreen = reader.ReadBoolean();
        obj.sceneShaderName = reader.ReadString();
        obj.objectShaderOverrideName = reader.ReadString();
    }
}

/// <summary>
/// Lightning bolt component: a resource pool name plus an optional list of emitters, each emitter
/// written as a nested object.
/// </summary>
public class Tomahawk_Runtime_Logic_XLightningBoltComponent : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XLightningBoltComponent"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "XLightningBoltComponent"; }
    }
    
	public override object CreateInstance()
    {
        return (XLightningBoltComponent) new XLightningBoltComponent();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as XLightningBoltComponent;
        writer.Write((input.ResourcePool != null ? input.ResourcePool : ""));
        // The presence flag is true whenever the list exists, even when it is empty, so the reader
        // can tell a null list from an empty one.
        writer.Write((!(input.emitters == null)));
        if(!(input.emitters == null))
        {
        	// The count comes before the items so the reader knows how many nested records to
        	// consume; with two emitters the stream holds true, 2, then two emitter records.
        	writer.Write(input.emitters.Count);
        	// Items are written in list order and appended in the same order on reading, so list
        	// order survives the round trip.
        	foreach(XLightningBoltComponent.LightningBoltEmitter item in input.emitters)
        	{
        		SerializeObjectField<XLightningBoltComponent.LightningBoltEmitter>
        			(writer, item);
        	}
        }
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as XLightningBoltComponent;
        obj.ResourcePool = reader.ReadString();
        // A false flag means no count follows, and the next bytes belong to whatever comes after
        // this record.
        bool flag = reader.ReadBoolean();
        if(flag)
        {
        	// A new list replaces whatever the target already held, so existing entries are never
        	// merged with stored ones.
        	obj.emitters = new SerializableList<XLightningBoltComponent.LightningBoltEmitter>();
        	int count = reader.ReadInt32();
        	// Counts down to zero; a stored count of 0 gives an empty but non-null list, and a
        	// negative count also reads no items.
        	while(count > 0)
        	{
        		XLightningBoltComponent.LightningBoltEmitter deserialized_item =
        			DeserializeObjectField<XLightningBoltComponent.LightningBoltEmitter>(reader);
        		obj.emitters.Add(deserialized_item);
        		count--;
        	}
        }
        else
        {
        	// Restores the null that SerializeInner recorded with a false flag.
        	obj.emitters = null;
        }
    }
}

/// <summary>
/// One emitter: settings name, enabled flag, start and end points, and the render groups string.
/// </summary>
public class Tomahawk_Runtime_Logic_XLightningBoltComponent_LightningBoltEmitter : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XLightningBoltComponent.LightningBoltEmitter"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "LightningBoltEmitter"; }
    }
    
	public override object CreateInstance()
    {
        return (XLightningBoltComponent.LightningBoltEmitter) new XLightningBoltComponent.LightningBoltEmitter();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as XLightningBoltComponent.LightningBoltEmitter;
        writer.Write((input.settings != null ? input.settings : ""));
        writer.Write(input.enabled);
        // Each point is written as three singles in X, Y, Z order, 12 bytes per point, with the
        // start point before the end point.
        writer.Write(input.startPoint.X);
        writer.Write(input.startPoint.Y);
        writer.Write(input.startPoint.Z);
        writer.Write(input.endPoint.X);
        writer.Write(input.endPoint.Y);
        writer.Write(input.endPoint.Z);
        writer.Write((input.RenderGroups != null ? input.RenderGroups : ""));
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as XLightningBoltComponent.LightningBoltEmitter;
        obj.settings = reader.ReadString();
        obj.enabled = reader.ReadBoolean();
        // Components are assigned one by one into the emitter's existing vectors, in the same X,
        // Y, Z order they were written.
        obj.startPoint.X = reader.ReadSingle();
        obj.startPoint.Y = reader.ReadSingle();
        obj.startPoint.Z = reader.ReadSingle();
        obj.endPoint.X = reader.ReadSingle();
        obj.endPoint.Y = reader.ReadSingle();
        obj.endPoint.Z = reader.ReadSingle();
        // RenderGroups is the last string; any field added to the emitter must also be read here
        // at the matching position.
        obj.RenderGroups = reader.ReadString();
    }
}

/// <summary>
/// Billboard component: resource pool, one inline material definition, render layer and render
/// groups.
/// </summary>
public class Tomahawk_Runtime_Logic_XMaterialBillboardComponent : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XMaterialBillboardComponent"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "XMaterialBillboardComponent"; }
    }
    
	public override object CreateInstance()
    {
        return (XMaterialBillboardComponent) new XMaterialBillboardComponent();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as XMaterialBillboardComponent;
        writer.Write((input.ResourcePool != null ? input.ResourcePool : ""));
        // The material's seven strings are written inline rather than through
        // SerializeObjectField, in the fixed order mesh part, material, diffuse, normal, specular,
        // environment, light map; the mesh and plane serializers use the same order.
        writer.Write((input.Material.MeshPartName != null ? input.Material.MeshPartName : ""));
        writer.Write((input.Material.MaterialName != null ? input.Material.MaterialName : ""));
        writer.Write((input.Material.DiffuseMapName != null ? input.Material.DiffuseMapName : ""));
        writer.Write((input.Material.NormalMapName != null ? input.Material.NormalMapName : ""));
        writer.Write((input.Material.SpecularMapName != null ? input.Material.SpecularMapName : ""));
        writer.Write((input.Material.EnvironmentMapName != null ? input.Material.EnvironmentMapName : ""));
        writer.Write((input.Material.LightMapName != null ? input.Material.LightMapName : ""));
        // Layer is stored as its Int32 value, after the material strings and before RenderGroups.
        writer.Write((int)input.Layer);
        writer.Write((input.RenderGroups != null ? input.RenderGroups : ""));
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as XMaterialBillboardComponent;
        obj.ResourcePool = reader.ReadString();
        MaterialDefinition temp_material;
        // A new MaterialDefinition is filled from the seven strings and then assigned in one step,
        // so the component's previous Material is replaced, not updated.
        temp_material = new MaterialDefinition();
        temp_material.MeshPartName = reader.ReadString();
        temp_material.MaterialName = reader.ReadString();
        temp_material.DiffuseMapName = reader.ReadString();
        temp_material.NormalMapName = reader.ReadString();
        temp_material.SpecularMapName = reader.ReadString();
        temp_material.EnvironmentMapName = reader.ReadString();
        temp_material.LightMapName = reader.ReadString();
        obj.Material = temp_material;
        // Same unchecked enum cast as the video settings use: any stored Int32 becomes a Layers
        // value.
        obj.Layer = (RenderManager.Layers) reader.ReadInt32();
        obj.RenderGroups = reader.ReadString();
    }
}

/// <summary>
/// Mesh component: resource pool, mesh name, an optional list of material definitions written
/// inline, then layer and render groups.
/// </summary>
public class Tomahawk_Runtime_Logic_XMaterialMeshComponent : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XMaterialMeshComponent"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "XMaterialMeshComponent"; }
    }
    
	public override object CreateInstance()
    {
        return (XMaterialMeshComponent) new XMaterialMeshComponent();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as XMaterialMeshComponent;
        writer.Write((input.ResourcePool != null ? input.ResourcePool : ""));
        writer.Write((input.MeshName != null ? input.MeshName : ""));
        // Uses the same presence flag and count scheme as the emitter list, but each material is
        // expanded into seven strings here instead of going through a nested serializer.
        writer.Write((!(input.Materials == null)));
        if(!(input.Materials == null))
        {
        	// With three materials the list section is true, 3 and then 21 strings, seven per
        	// material in list order.
        	writer.Write(input.Materials.Count);
        	foreach(MaterialDefinition item in input.Materials)
        	{
        		writer.Write((item.MeshPartName != null ? item.MeshPartName : ""));
        		writer.Write((item.MaterialName != null ? item.MaterialName : ""));
        		writer.Write((item.DiffuseMapName != null ? item.DiffuseMapName : ""));
        		writer.Write((item.NormalMapName != null ? item.NormalMapName : ""));
        		writer.Write((item.SpecularMapName != null ? item.SpecularMapName : ""));
        		writer.Write((item.EnvironmentMapName != null ? item.EnvironmentMapName : ""));
        		writer.Write((item.LightMapName != null ? item.LightMapName : ""));
        	}
        }
        // Layer and RenderGroups follow the list section whether or not the list was present, so
        // the reader must finish the list branch before reading them.
        writer.Write((int)input.Layer);
        writer.Write((input.RenderGroups != null ? input.RenderGroups : ""));
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as XMaterialMeshComponent;
        obj.ResourcePool = reader.ReadString();
        obj.MeshName = reader.ReadString();
        bool flag = reader.ReadBoolean();
        if(flag)
        {
        	obj.Materials = new SerializableList<MaterialDefinition>();
        	// This count is only read when the flag was true, matching the write that sits inside
        	// the non-null branch.
        	int count = reader.ReadInt32();
        	while(count > 0)
        	{
        		MaterialDefinition temp_Item;
        		// Each item gets its own new MaterialDefinition, filled in the same seven-string
        		// order that SerializeInner used.
        		temp_Item = new MaterialDefinition();
        		temp_Item.MeshPartName = reader.ReadString();
        		temp_Item.MaterialName = reader.ReadString();
        		temp_Item.DiffuseMapName = reader.ReadString();
        		temp_Item.NormalMapName = reader.ReadString();
        		temp_Item.SpecularMapName = reader.ReadString();
        		temp_Item.EnvironmentMapName = reader.ReadString();
        		temp_Item.LightMapName = reader.ReadString();
        		MaterialDefinition deserialized_item =
        			temp_Item;
        		obj.Materials.Add(deserialized_item);
        		count--;
        	}
        }
        else
        {
        	// A false flag restores the null list, and no count or items are consumed.
        	obj.Materials = null;
        }
        // Read after the list branch in both cases, matching the write order above.
        obj.Layer = (RenderManager.Layers) reader.ReadInt32();
        obj.RenderGroups = reader.ReadString();
    }
}

/// <summary>
/// Plane component: resource pool, one inline material and layer; unlike the billboard record, no
/// render groups string follows the layer.
/// </summary>
public class Tomahawk_Runtime_Logic_XMaterialPlaneComponent : BoostSerializer
{
	public override string TypeName
    {
    	get { return "Tomahawk.Runtime.Logic.XMaterialPlaneComponent"; }
    }
    
    public override string ShortTypeName
    {
    	get { return "XMaterialPlaneComponent"; }
    }
    
	public override object CreateInstance()
    {
        return (XMaterialPlaneComponent) new XMaterialPlaneComponent();
   }

    public override void Serialize(object obj2Serialize, EndianBinaryWriter writer)
    {
       SerializeInner(obj2Serialize,writer);
	}

    public override void SerializeInner(object obj2Serialize, EndianBinaryWriter writer)
    {
        var input = obj2Serialize as XMaterialPlaneComponent;
        writer.Write((input.ResourcePool != null ? input.ResourcePool : ""));
        writer.Write((input.Material.MeshPartName != null ? input.Material.MeshPartName : ""));
        writer.Write((input.Material.MaterialName != null ? input.Material.MaterialName : ""));
        writer.Write((input.Material.DiffuseMapName != null ? input.Material.DiffuseMapName : ""));
        writer.Write((input.Material.NormalMapName != null ? input.Material.NormalMapName : ""));
        writer.Write((input.Material.SpecularMapName != null ? input.Material.SpecularMapName : ""));
        writer.Write((input.Material.EnvironmentMapName != null ? input.Material.EnvironmentMapName : ""));
        writer.Write((input.Material.LightMapName != null ? input.Material.LightMapName : ""));
        // Layer is the final field of this record.
        writer.Write((int)input.Layer);
    }

    public override void DeserializeInner(EndianBinaryReader reader, object targetObj)
    {
        var obj = targetObj as XMaterialPlaneComponent;
        obj.ResourcePool = reader.ReadString();
        MaterialDefinition temp_material;
        // As in the billboard reader, the material is built in a temporary and assigned whole.
        temp_material = new MaterialDefinition();
        temp_material.MeshPartName = reader.ReadString();
        temp_material.MaterialName = reader.ReadString();
        temp_material.DiffuseMapName = reader.ReadString();
        temp_material.NormalMapName = reader.ReadString();
        temp_material.SpecularMapName = reader.ReadString();
        temp_material.EnvironmentMapName = reader.ReadString();
        temp_material.LightMapName = reader.ReadString();
        obj.Material = temp_material;
        // Last read; the record ends with the layer and nothing follows it.
        obj.Layer = (RenderManager.Layers) reader.ReadInt32();
    }
}
}
