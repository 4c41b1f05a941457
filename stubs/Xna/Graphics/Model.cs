// Stand-in of the XNA 3.1 API (Model, ModelMesh, ModelMeshPart, ModelBone and their collections).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A 3D model of meshes hanging from a bone tree. Loaded from an asset it has the bones and
    /// meshes that the asset declares (see ModelReader); an empty file gives none, and Tag null.
    /// </summary>
    public sealed class Model
    {
        /// <summary>
        /// A model declared as &lt;Model&gt; holding &lt;Bone Name=".." Parent=".." Transform=".."&gt;
        /// elements (Parent, naming an earlier bone, and Transform, 16 numbers row by row, optional)
        /// and &lt;Mesh Name=".." ParentBone=".."&gt; elements holding &lt;Part NumVertices=".."
        /// PrimitiveCount=".." StartIndex=".." BaseVertex=".." StreamOffset=".." /&gt; elements (each
        /// count optional, 0 when left out). No vertex data is declared: the meshes have no buffers,
        /// the parts a vertex declaration of no elements, and the meshes no effects.
        /// </summary>
        internal Model(XElement declaration)
        {
            List<ModelBone> bones = new List<ModelBone>();
            foreach (XElement bone in declaration.Elements("Bone"))
            {
                string transform = (string)bone.Attribute("Transform");
                float[] m = (transform == null) ? null : transform.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(XmlConvert.ToSingle).ToArray();
                bones.Add(new ModelBone()
                {
                    Name = (string)bone.Attribute("Name"),
                    Index = bones.Count,
                    Parent = bones.Find(b => b.Name == (string)bone.Attribute("Parent")),
                    Transform = (m == null) ? Matrix.Identity : new Matrix(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15])
                });
            }
            this.Bones = new ModelBoneCollection(bones);
            this.Meshes = new ModelMeshCollection(declaration.Elements("Mesh").Select(mesh => new ModelMesh()
            {
                Name = (string)mesh.Attribute("Name"),
                ParentBone = bones.Find(b => b.Name == (string)mesh.Attribute("ParentBone")),
                Effects = new ModelEffectCollection(new Effect[0]),
                MeshParts = new ModelMeshPartCollection(mesh.Elements("Part").Select(part => new ModelMeshPart()
                {
                    VertexDeclaration = new VertexDeclaration(null, new VertexElement[0]),
                    StreamOffset = (int?)part.Attribute("StreamOffset") ?? 0,
                    BaseVertex = (int?)part.Attribute("BaseVertex") ?? 0,
                    NumVertices = (int?)part.Attribute("NumVertices") ?? 0,
                    StartIndex = (int?)part.Attribute("StartIndex") ?? 0,
                    PrimitiveCount = (int?)part.Attribute("PrimitiveCount") ?? 0
                }).ToList())
            }).ToList());
        }

        public ModelMeshCollection Meshes { get; private set; }
        public ModelBoneCollection Bones { get; private set; }
        public object Tag { get; set; }

        /// <summary>
        /// Each bone's transform combined with those of its parents, up to the root.
        /// </summary>
        public void CopyAbsoluteBoneTransformsTo(Matrix[] destinationBoneTransforms)
        {
            if (destinationBoneTransforms == null) throw new ArgumentNullException("destinationBoneTransforms");
            if (destinationBoneTransforms.Length < this.Bones.Count) throw new ArgumentOutOfRangeException("destinationBoneTransforms");
            for (int i = 0; i < this.Bones.Count; i++)
            {
                ModelBone bone = this.Bones[i];
                if (bone.Parent == null)
                    destinationBoneTransforms[i] = bone.Transform;
                else
                    destinationBoneTransforms[i] = bone.Transform * destinationBoneTransforms[bone.Parent.Index];
            }
        }
    }

    public sealed class ModelBone
    {
        public string Name { get; internal set; }
        public int Index { get; internal set; }
        public ModelBone Parent { get; internal set; }
        public Matrix Transform { get; set; }
    }

    public sealed class ModelMesh
    {
        public string Name { get; internal set; }
        public ModelBone ParentBone { get; internal set; }
        public ModelMeshPartCollection MeshParts { get; internal set; }
        public ModelEffectCollection Effects { get; internal set; }
        public IndexBuffer IndexBuffer { get; internal set; }
        public VertexBuffer VertexBuffer { get; internal set; }

        public void Draw()
        {
        }
    }

    public sealed class ModelMeshPart
    {
        public VertexDeclaration VertexDeclaration { get; internal set; }
        public int StreamOffset { get; internal set; }
        public int BaseVertex { get; internal set; }
        public int NumVertices { get; internal set; }
        public int StartIndex { get; internal set; }
        public int PrimitiveCount { get; internal set; }
    }

    public sealed class ModelMeshCollection : ReadOnlyCollection<ModelMesh>
    {
        internal ModelMeshCollection(IList<ModelMesh> list) : base(list) { }
    }

    public sealed class ModelBoneCollection : ReadOnlyCollection<ModelBone>
    {
        internal ModelBoneCollection(IList<ModelBone> list) : base(list) { }
    }

    public sealed class ModelMeshPartCollection : ReadOnlyCollection<ModelMeshPart>
    {
        internal ModelMeshPartCollection(IList<ModelMeshPart> list) : base(list) { }
    }

    public sealed class ModelEffectCollection : ReadOnlyCollection<Effect>
    {
        internal ModelEffectCollection(IList<Effect> list) : base(list) { }
    }
}
