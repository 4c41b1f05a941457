/*
 * Binary serializers, one per engine type, each deriving from BoostSerializer and overriding the
 * same members: two name strings, a factory, and a matched SerializeInner/DeserializeInner pair.
 * SerializeInner pushes an object's fields through an EndianBinaryWriter in a fixed order.
 * DeserializeInner pulls them back from an EndianBinaryReader in that same order into a target
 * object the caller supplies. Nested objects and list items go through the base
 * SerializeObjectField and DeserializeObjectField helpers; this is how an emitter component
 * reaches its emitters and how a file list reaches its descriptors.
 */
namespace BoostSerializers
{
	/// <summary>
	/// Serializer for XParticleEmitterComponent. Layout: the ResourcePool string, then a presence
	/// flag for the emitters list, then, only when the flag is true, a 32-bit count followed by
	/// each emitter through the object-field helper.
	/// </summary>
	public class Tomahawk_Runtime_Logic_XParticleEmitterComponent : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		/// <summary>
		/// Full dotted name of the handled type. It and ShortTypeName are fixed strings and must
		/// keep naming the same type that CreateInstance constructs.
		/// </summary>
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Logic.XParticleEmitterComponent";
			}
		}
		public override string ShortTypeName
		{
			get
			{
				return "XParticleEmitterComponent";
			}
		}
		/// <summary>
		/// Returns a new default-constructed component. DeserializeInner never constructs one
		/// itself; it writes into whatever target it is given, such as an instance made here.
		/// </summary>
		public override object CreateInstance()
		{
			return new global::Tomahawk.Runtime.Logic.XParticleEmitterComponent();
		}
		/// <summary>
		/// Adds nothing around SerializeInner, so the bytes produced for this type are exactly the
		/// field sequence written there.
		/// </summary>
		public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			// The as-cast yields null for an object of any other type, and the first member access
			// below then throws NullReferenceException, so callers must pass an
			// XParticleEmitterComponent.
			global::Tomahawk.Runtime.Logic.XParticleEmitterComponent xParticleEmitterComponent = obj2Serialize as global::Tomahawk.Runtime.Logic.XParticleEmitterComponent;
			// ResourcePool is read through the XRenderableComponent view. A null value is written
			// as an empty string, so after a round trip it comes back as that empty string rather
			// than null.
			writer.Write((((global::Tomahawk.Runtime.Logic.XRenderableComponent)xParticleEmitterComponent).ResourcePool != null) ? ((global::Tomahawk.Runtime.Logic.XRenderableComponent)xParticleEmitterComponent).ResourcePool : "");
			// Presence flag: true means a count and the items follow, false means nothing more is
			// written for this list. DeserializeInner reads this flag first, which keeps an empty
			// list distinct from a null one.
			writer.Write(xParticleEmitterComponent.emitters != null);
			if (xParticleEmitterComponent.emitters != null)
			{
				// The count precedes the items so the reader knows how many to read. For two
				// emitters the stream holds true, 2, emitter 0, emitter 1.
				writer.Write(((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter>)xParticleEmitterComponent.emitters).Count);
				global::System.Collections.Generic.List<global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter>.Enumerator enumerator = ((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter>)xParticleEmitterComponent.emitters).GetEnumerator();
				// The explicit try/finally disposes the List enumerator even if writing an item
				// throws.
				try
				{
					while (enumerator.MoveNext())
					{
						global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter current = enumerator.Current;
						// Each emitter is written by the base helper. DeserializeInner reads it
						// back with the matching DeserializeObjectField call and the same type
						// argument, so the two calls must stay paired.
						this.SerializeObjectField<global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter>(writer, current);
					}
				}
				finally
				{
					enumerator.Dispose();
				}
			}
		}
		public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			// Fields are read in exactly the order SerializeInner wrote them. No names or tags are
			// written here, so reordering either side misreads every field after the change.
			global::Tomahawk.Runtime.Logic.XParticleEmitterComponent xParticleEmitterComponent = targetObj as global::Tomahawk.Runtime.Logic.XParticleEmitterComponent;
			((global::Tomahawk.Runtime.Logic.XRenderableComponent)xParticleEmitterComponent).ResourcePool = reader.ReadString();
			// Mirrors the presence flag: true rebuilds the list, and false falls through to set
			// emitters to null.
			if (reader.ReadBoolean())
			{
				// A new SerializableList replaces any list the target already had, so items are
				// never appended to old contents.
				xParticleEmitterComponent.emitters = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter>();
				// num-- > 0 runs exactly num times. For 2 it tests 2, then 1, and stops at 0. A
				// zero or negative count leaves the new list empty rather than null.
				int num = reader.ReadInt32();
				while (num-- > 0)
				{
					global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter item = this.DeserializeObjectField<global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter>(reader);
					((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter>)xParticleEmitterComponent.emitters).Add(item);
				}
				// Returning here skips the null assignment below, which applies only when the flag
				// was false.
				return;
			}
			xParticleEmitterComponent.emitters = null;
		}
	}
	/// <summary>
	/// Serializer for ParticleEmitter, the item type of XParticleEmitterComponent's emitters list.
	/// Layout: name, settings, particlesPerSecond, the source object through the object-field
	/// helper, the enabled flag, then RenderGroups.
	/// </summary>
	public class Tomahawk_Runtime_Logic_XParticleEmitterComponent_ParticleEmitter : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter";
			}
		}
		public override string ShortTypeName
		{
			get
			{
				return "ParticleEmitter";
			}
		}
		public override object CreateInstance()
		{
			return new global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter();
		}
		public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter particleEmitter = obj2Serialize as global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter;
			// name and settings both turn null into an empty string before writing.
			writer.Write((particleEmitter.name != null) ? particleEmitter.name : "");
			writer.Write((particleEmitter.settings != null) ? particleEmitter.settings : "");
			// DeserializeInner reads this value with ReadSingle, so the field's type, and
			// therefore the Write overload chosen here, must stay in step with that.
			writer.Write(particleEmitter.particlesPerSecond);
			// The source is handed to the base helper with ParticleSource as the type argument and
			// read back in DeserializeInner with the same one. The helper's bytes sit between
			// particlesPerSecond and enabled.
			base.SerializeObjectField<global::Tomahawk.Runtime.Rendering.Particles.ParticleSource>(writer, particleEmitter.source);
			writer.Write(particleEmitter.enabled);
			// RenderGroups comes last. Any new ParticleEmitter field has to be added to both
			// methods at matching positions.
			writer.Write((particleEmitter.RenderGroups != null) ? particleEmitter.RenderGroups : "");
		}
		public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			// The read order matches SerializeInner field for field: two strings, a
			// single-precision float, the nested source, a boolean, then a string.
			global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter particleEmitter = targetObj as global::Tomahawk.Runtime.Logic.XParticleEmitterComponent.ParticleEmitter;
			particleEmitter.name = reader.ReadString();
			particleEmitter.settings = reader.ReadString();
			particleEmitter.particlesPerSecond = reader.ReadSingle();
			particleEmitter.source = base.DeserializeObjectField<global::Tomahawk.Runtime.Rendering.Particles.ParticleSource>(reader);
			particleEmitter.enabled = reader.ReadBoolean();
			particleEmitter.RenderGroups = reader.ReadString();
		}
	}
	/// <summary>
	/// Serializer for XSkeletalMeshComponent. Besides its own AnimGraphName, it writes inherited
	/// state read through the XRenderableComponent and XMaterialMeshComponent views: ResourcePool,
	/// MeshName, the Materials list, Layer and RenderGroups.
	/// </summary>
	public class Tomahawk_Runtime_Logic_XSkeletalMeshComponent : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Logic.XSkeletalMeshComponent";
			}
		}
		public override string ShortTypeName
		{
			get
			{
				return "XSkeletalMeshComponent";
			}
		}
		public override object CreateInstance()
		{
			return new global::Tomahawk.Runtime.Logic.XSkeletalMeshComponent();
		}
		public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::Tomahawk.Runtime.Logic.XSkeletalMeshComponent xSkeletalMeshComponent = obj2Serialize as global::Tomahawk.Runtime.Logic.XSkeletalMeshComponent;
			writer.Write((((global::Tomahawk.Runtime.Logic.XRenderableComponent)xSkeletalMeshComponent).ResourcePool != null) ? ((global::Tomahawk.Runtime.Logic.XRenderableComponent)xSkeletalMeshComponent).ResourcePool : "");
			// MeshName sits after ResourcePool and before the materials block. A null value is
			// written as an empty string.
			writer.Write((((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).MeshName != null) ? ((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).MeshName : "");
			// Same flag-then-count scheme as the emitter list, but here each item is written
			// inline instead of through the object-field helper.
			writer.Write(((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).Materials != null);
			if (((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).Materials != null)
			{
				writer.Write(((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Rendering.Materials.SASMaterial.MaterialDefinition>)((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).Materials).Count);
				global::System.Collections.Generic.List<global::Tomahawk.Runtime.Rendering.Materials.SASMaterial.MaterialDefinition>.Enumerator enumerator = ((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Rendering.Materials.SASMaterial.MaterialDefinition>)((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).Materials).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						global::Tomahawk.Runtime.Rendering.Materials.SASMaterial.MaterialDefinition current = enumerator.Current;
						// Each MaterialDefinition becomes exactly seven strings in this fixed
						// order, with null turned into empty. A component with two materials
						// writes true, 2, then fourteen strings.
						writer.Write((current.MeshPartName != null) ? current.MeshPartName : "");
						writer.Write((current.MaterialName != null) ? current.MaterialName : "");
						writer.Write((current.DiffuseMapName != null) ? current.DiffuseMapName : "");
						writer.Write((current.NormalMapName != null) ? current.NormalMapName : "");
						writer.Write((current.SpecularMapName != null) ? current.SpecularMapName : "");
						writer.Write((current.EnvironmentMapName != null) ? current.EnvironmentMapName : "");
						writer.Write((current.LightMapName != null) ? current.LightMapName : "");
					}
				}
				finally
				{
					enumerator.Dispose();
				}
			}
			// The Layers enum is cast to int and written as a 32-bit integer. DeserializeInner
			// casts the read integer straight back, which accepts any Int32 even if it names no
			// defined member. The numeric values of the enum members are therefore part of the
			// stored format.
			writer.Write((int)((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).Layer);
			writer.Write((((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).RenderGroups != null) ? ((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).RenderGroups : "");
			// AnimGraphName, the only field declared on the skeletal type itself, is written last.
			writer.Write((xSkeletalMeshComponent.AnimGraphName != null) ? xSkeletalMeshComponent.AnimGraphName : "");
		}
		public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			// Reads must follow the write order: ResourcePool, MeshName, the materials block,
			// Layer, RenderGroups, AnimGraphName.
			global::Tomahawk.Runtime.Logic.XSkeletalMeshComponent xSkeletalMeshComponent = targetObj as global::Tomahawk.Runtime.Logic.XSkeletalMeshComponent;
			((global::Tomahawk.Runtime.Logic.XRenderableComponent)xSkeletalMeshComponent).ResourcePool = reader.ReadString();
			((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).MeshName = reader.ReadString();
			// A false flag leads to the else branch, which sets Materials to null instead of
			// leaving an old list in place.
			if (reader.ReadBoolean())
			{
				((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).Materials = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::Tomahawk.Runtime.Rendering.Materials.SASMaterial.MaterialDefinition>();
				// The counter loop runs once per stored definition. A zero or negative count
				// yields an empty list.
				int num = reader.ReadInt32();
				while (num-- > 0)
				{
					// Object-initializer assignments run in the order written, so these seven
					// ReadString calls consume strings in the same order the writer emitted them.
					// Reordering these lines would swap field values.
					global::Tomahawk.Runtime.Rendering.Materials.SASMaterial.MaterialDefinition item = new global::Tomahawk.Runtime.Rendering.Materials.SASMaterial.MaterialDefinition
					{
						MeshPartName = reader.ReadString(),
						MaterialName = reader.ReadString(),
						DiffuseMapName = reader.ReadString(),
						NormalMapName = reader.ReadString(),
						SpecularMapName = reader.ReadString(),
						EnvironmentMapName = reader.ReadString(),
						LightMapName = reader.ReadString()
					};
					((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Rendering.Materials.SASMaterial.MaterialDefinition>)((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).Materials).Add(item);
				}
			}
			else
			{
				((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).Materials = null;
			}
			((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).Layer = (global::Tomahawk.Runtime.Rendering.RenderManager.Layers)reader.ReadInt32();
			((global::Tomahawk.Runtime.Logic.XMaterialMeshComponent)xSkeletalMeshComponent).RenderGroups = reader.ReadString();
			xSkeletalMeshComponent.AnimGraphName = reader.ReadString();
		}
	}
	/// <summary>
	/// Serializer for FilePackage. Its only stored state is FileList: a presence flag, then a count
	/// and each PackagedFile through the object-field helper.
	/// </summary>
	public class Tomahawk_Runtime_Networking_FileTransfer_FilePackage : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Networking.FileTransfer.FilePackage";
			}
		}
		public override string ShortTypeName
		{
			get
			{
				return "FilePackage";
			}
		}
		public override object CreateInstance()
		{
			return new global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage();
		}
		public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage filePackage = obj2Serialize as global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage;
			// A null FileList writes just false, and the method ends there because the if block
			// holds every remaining write.
			writer.Write(filePackage.FileList != null);
			if (filePackage.FileList != null)
			{
				writer.Write(filePackage.FileList.Count);
				// The using statement disposes the enumerator when the loop finishes or a write
				// throws. The return inside it ends the method after the last item.
				using (global::System.Collections.Generic.List<global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile>.Enumerator enumerator = filePackage.FileList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile current = enumerator.Current;
						this.SerializeObjectField<global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile>(writer, current);
					}
					return;
				}
			}
		}
		public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage filePackage = targetObj as global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage;
			// A true flag rebuilds FileList from the stored count; false sets it to null.
			if (reader.ReadBoolean())
			{
				filePackage.FileList = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile>();
				// Each loop pass reads one PackagedFile with DeserializeObjectField, matching the
				// SerializeObjectField call made per item when writing.
				int num = reader.ReadInt32();
				while (num-- > 0)
				{
					global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile item = this.DeserializeObjectField<global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile>(reader);
					filePackage.FileList.Add(item);
				}
				return;
			}
			filePackage.FileList = null;
		}
	}
	/// <summary>
	/// Serializer for PackagedFile. FileData goes first through the object-field helper with object
	/// as its type argument, then FileType as a string.
	/// </summary>
	public class Tomahawk_Runtime_Networking_FileTransfer_FilePackage_PackagedFile : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile";
			}
		}
		public override string ShortTypeName
		{
			get
			{
				return "PackagedFile";
			}
		}
		public override object CreateInstance()
		{
			return new global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile();
		}
		public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile packagedFile = obj2Serialize as global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile;
			// FileData is passed with object as its type argument, so the helper, not this method,
			// determines how the payload is laid out. DeserializeInner reads it back with the same
			// object type argument.
			base.SerializeObjectField<object>(writer, packagedFile.FileData);
			// FileType follows the payload, so the reader must consume the whole FileData encoding
			// before it can reach this string.
			writer.Write((packagedFile.FileType != null) ? packagedFile.FileType : "");
		}
		public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile packagedFile = targetObj as global::Tomahawk.Runtime.Networking.FileTransfer.FilePackage.PackagedFile;
			packagedFile.FileData = base.DeserializeObjectField<object>(reader);
			packagedFile.FileType = reader.ReadString();
		}
	}
	/// <summary>
	/// Serializer for FileDescriptor: three strings, FileName, Category and ComparableValue, in
	/// that order, each null written as empty. FileList and WantedFileList write their descriptors
	/// through the object-field helper with this type.
	/// </summary>
	public class Tomahawk_Runtime_Networking_FileTransfer_FileTransferService_FileDescriptor : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor";
			}
		}
		public override string ShortTypeName
		{
			get
			{
				return "FileDescriptor";
			}
		}
		public override object CreateInstance()
		{
			return new global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor();
		}
		public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor fileDescriptor = obj2Serialize as global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor;
			writer.Write((fileDescriptor.FileName != null) ? fileDescriptor.FileName : "");
			writer.Write((fileDescriptor.Category != null) ? fileDescriptor.Category : "");
			writer.Write((fileDescriptor.ComparableValue != null) ? fileDescriptor.ComparableValue : "");
		}
		public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor fileDescriptor = targetObj as global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor;
			// Three ReadString calls in the write order. Swapping any two would put one field's
			// text into another.
			fileDescriptor.FileName = reader.ReadString();
			fileDescriptor.Category = reader.ReadString();
			fileDescriptor.ComparableValue = reader.ReadString();
		}
	}
	/// <summary>
	/// Serializer for FileList. It stores only the inherited Files list from BaseFileList, and its
	/// layout matches WantedFileList's: flag, count, then each FileDescriptor via the object-field
	/// helper.
	/// </summary>
	public class Tomahawk_Runtime_Networking_FileTransfer_FileTransferService_FileList : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileList";
			}
		}
		public override string ShortTypeName
		{
			get
			{
				return "FileList";
			}
		}
		public override object CreateInstance()
		{
			return new global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileList();
		}
		public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileList fileList = obj2Serialize as global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileList;
			// Files is reached through the BaseFileList view. A null list writes false and nothing
			// else.
			writer.Write(((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)fileList).Files != null);
			if (((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)fileList).Files != null)
			{
				// Count first, then one helper-encoded FileDescriptor per entry. Three descriptors
				// give true, 3, and three descriptor encodings.
				writer.Write(((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>)((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)fileList).Files).Count);
				using (global::System.Collections.Generic.List<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>.Enumerator enumerator = ((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>)((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)fileList).Files).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor current = enumerator.Current;
						this.SerializeObjectField<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>(writer, current);
					}
					return;
				}
			}
		}
		public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileList fileList = targetObj as global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileList;
			// True replaces Files with a new SerializableList filled from the stored count. False
			// assigns null after the if block.
			if (reader.ReadBoolean())
			{
				((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)fileList).Files = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>();
				int num = reader.ReadInt32();
				// Runs once per stored descriptor. A count of zero or less leaves Files as an
				// empty list, not null.
				while (num-- > 0)
				{
					global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor item = this.DeserializeObjectField<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>(reader);
					((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>)((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)fileList).Files).Add(item);
				}
				return;
			}
			((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)fileList).Files = null;
		}
	}
	/// <summary>
	/// Serializer for WantedFileList, with the same layout as FileList field for field. The two
	/// classes differ only in the type they name and construct.
	/// </summary>
	public class Tomahawk_Runtime_Networking_FileTransfer_FileTransferService_WantedFileList : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.WantedFileList";
			}
		}
		public override string ShortTypeName
		{
			get
			{
				return "WantedFileList";
			}
		}
		public override object CreateInstance()
		{
			return new global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.WantedFileList();
		}
		public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.WantedFileList wantedFileList = obj2Serialize as global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.WantedFileList;
			// A null Files list writes only false. Otherwise the count and descriptors follow, as
			// in FileList.
			writer.Write(((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)wantedFileList).Files != null);
			if (((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)wantedFileList).Files != null)
			{
				writer.Write(((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>)((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)wantedFileList).Files).Count);
				using (global::System.Collections.Generic.List<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>.Enumerator enumerator = ((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>)((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)wantedFileList).Files).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor current = enumerator.Current;
						this.SerializeObjectField<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>(writer, current);
					}
					return;
				}
			}
		}
		public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.WantedFileList wantedFileList = targetObj as global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.WantedFileList;
			if (reader.ReadBoolean())
			{
				((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)wantedFileList).Files = new global::Tomahawk.Serialization.SerialBoost.SerializableList<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>();
				// Each pass reads one descriptor with DeserializeObjectField and appends it, so
				// list order after reading matches write order.
				int num = reader.ReadInt32();
				while (num-- > 0)
				{
					global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor item = this.DeserializeObjectField<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>(reader);
					((global::System.Collections.Generic.List<global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.FileDescriptor>)((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)wantedFileList).Files).Add(item);
				}
				return;
			}
			((global::Tomahawk.Runtime.Networking.FileTransfer.FileTransferService.BaseFileList)wantedFileList).Files = null;
		}
	}
	/// <summary>
	/// Serializer for ParticleSourceCircle. It writes nine values that DeserializeInner reads back
	/// as single-precision floats: X and Y of HorizontalVelocityNoise and of VerticalVelocityNoise
	/// through the ParticleSource view, then innerRadius, outerRadius, and velocity X, Y and Z.
	/// </summary>
	public class Tomahawk_Runtime_Rendering_Particles_ParticleSourceCircle : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Rendering.Particles.ParticleSourceCircle";
			}
		}
		public override string ShortTypeName
		{
			get
			{
				return "ParticleSourceCircle";
			}
		}
		public override object CreateInstance()
		{
			return new global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceCircle();
		}
		public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceCircle particleSourceCircle = obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceCircle;
			// Two components per noise value, horizontal before vertical. This order must match
			// the first four ReadSingle calls in DeserializeInner.
			writer.Write(((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourceCircle).HorizontalVelocityNoise.X);
			writer.Write(((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourceCircle).HorizontalVelocityNoise.Y);
			writer.Write(((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourceCircle).VerticalVelocityNoise.X);
			writer.Write(((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourceCircle).VerticalVelocityNoise.Y);
			// innerRadius then outerRadius follow the four inherited noise components, so they are
			// the fifth and sixth values.
			writer.Write(particleSourceCircle.innerRadius);
			writer.Write(particleSourceCircle.outerRadius);
			// velocity is written component by component, X, Y, Z, and rebuilt the same way on
			// read.
			writer.Write(particleSourceCircle.velocity.X);
			writer.Write(particleSourceCircle.velocity.Y);
			writer.Write(particleSourceCircle.velocity.Z);
		}
		public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceCircle particleSourceCircle = targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourceCircle;
			((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourceCircle).HorizontalVelocityNoise.X = reader.ReadSingle();
			((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourceCircle).HorizontalVelocityNoise.Y = reader.ReadSingle();
			((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourceCircle).VerticalVelocityNoise.X = reader.ReadSingle();
			((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourceCircle).VerticalVelocityNoise.Y = reader.ReadSingle();
			// The first four reads restore the inherited noise components. From here on the values
			// belong to the circle itself, in the order they were written.
			particleSourceCircle.innerRadius = reader.ReadSingle();
			particleSourceCircle.outerRadius = reader.ReadSingle();
			particleSourceCircle.velocity.X = reader.ReadSingle();
			particleSourceCircle.velocity.Y = reader.ReadSingle();
			particleSourceCircle.velocity.Z = reader.ReadSingle();
		}
	}
	/// <summary>
	/// Serializer for ParticleSourcePoint: the same four inherited noise components as the circle,
	/// then velocity X, Y and Z. That makes seven values in all, with no radii.
	/// </summary>
	public class Tomahawk_Runtime_Rendering_Particles_ParticleSourcePoint : global::Tomahawk.Serialization.SerialBoost.BoostSerializer
	{
		public override string TypeName
		{
			get
			{
				return "Tomahawk.Runtime.Rendering.Particles.ParticleSourcePoint";
			}
		}
		public override string ShortTypeName
		{
			get
			{
				return "ParticleSourcePoint";
			}
		}
		public override object CreateInstance()
		{
			return new global::Tomahawk.Runtime.Rendering.Particles.ParticleSourcePoint();
		}
		public override void Serialize(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			this.SerializeInner(obj2Serialize, writer);
		}
		public override void SerializeInner(object obj2Serialize, global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryWriter writer)
		{
			global::Tomahawk.Runtime.Rendering.Particles.ParticleSourcePoint particleSourcePoint = obj2Serialize as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourcePoint;
			// Same leading layout as ParticleSourceCircle, so the two streams differ only after
			// the fourth value.
			writer.Write(((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourcePoint).HorizontalVelocityNoise.X);
			writer.Write(((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourcePoint).HorizontalVelocityNoise.Y);
			writer.Write(((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourcePoint).VerticalVelocityNoise.X);
			writer.Write(((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourcePoint).VerticalVelocityNoise.Y);
			// velocity follows the noise components directly, since a point source stores no
			// radii.
			writer.Write(particleSourcePoint.velocity.X);
			writer.Write(particleSourcePoint.velocity.Y);
			writer.Write(particleSourcePoint.velocity.Z);
		}
		public override void DeserializeInner(global::Tomahawk.Serialization.SerialBoost.IO.EndianBinaryReader reader, object targetObj)
		{
			global::Tomahawk.Runtime.Rendering.Particles.ParticleSourcePoint particleSourcePoint = targetObj as global::Tomahawk.Runtime.Rendering.Particles.ParticleSourcePoint;
			((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourcePoint).HorizontalVelocityNoise.X = reader.ReadSingle();
			((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourcePoint).HorizontalVelocityNoise.Y = reader.ReadSingle();
			((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourcePoint).VerticalVelocityNoise.X = reader.ReadSingle();
			((global::Tomahawk.Runtime.Rendering.Particles.ParticleSource)particleSourcePoint).VerticalVelocityNoise.Y = reader.ReadSingle();
			// Reads mirror the writes: the four noise components first, then velocity X, Y, Z.
			particleSourcePoint.velocity.X = reader.ReadSingle();
			particleSourcePoint.velocity.Y = reader.ReadSingle();
			particleSourcePoint.velocity.Z = reader.ReadSingle();
		}
	}
}
