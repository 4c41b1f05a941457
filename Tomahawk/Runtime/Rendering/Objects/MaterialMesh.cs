using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Rendering.Interfaces;
using Tomahawk.Runtime.Rendering.Materials;

namespace Tomahawk.Runtime.Rendering.Objects
{
    /// <summary>
    /// A model whose mesh parts are drawn with SAS materials, queueing one render command per
    /// part each time it is drawn. A definition names either a mesh, for all its parts, or one
    /// part as "mesh:index"; the part form wins. Parts that no definition names are not drawn.
    /// </summary>
    public class MaterialMesh : MaterialEntity, IRenderable
    {
        /// <summary>
        /// The material of a mesh part and the maps that replace the material's own.
        /// </summary>
        public class MaterialMeshDefinition
        {
            public string meshPartName;
            public string materialName;
            public string diffuseMapName;
            public string normalMapName;
            public string specularMapName;
            public string environmentMapName;
            public string lightMapName;
        }

        /// <summary>
        /// One drawable part with its material and its transform within the model.
        /// </summary>
        private class MeshPartMaterial
        {
            public ModelMesh mesh;
            public ModelMeshPart part;
            public SASMaterial material;
            public Matrix boneTransform;
        }

        private string meshName;
        private List<MaterialMeshDefinition> materialDefinitions;
        private List<MeshPartMaterial> parts = new List<MeshPartMaterial>();
        protected RenderManager.Layers layer = RenderManager.Layers.Standard;

        /// <summary>
        /// Created once and reused, so drawing does not allocate a delegate per frame.
        /// </summary>
        private RenderCommand.ExecuteCommandDelegate ExecuteRenderCommandDelegate;

        public MaterialMesh(string meshName, RenderManager.Layers layer, List<MaterialMeshDefinition> materialDefinitions, string pool)
        {
            this.ResourcePool = pool;
            this.meshName = meshName;
            this.layer = layer;
            this.materialDefinitions = new List<MaterialMeshDefinition>(materialDefinitions);
            this.ExecuteRenderCommandDelegate = new RenderCommand.ExecuteCommandDelegate(OnExecuteRenderCommand);
        }

        /// <summary>
        /// Loads the model and one material per definition, then pairs each mesh part with its
        /// material.
        /// </summary>
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            this.meshModel = contentManager.Load<Model>(this.meshName);

            Dictionary<string, SASMaterial> materials = new Dictionary<string, SASMaterial>(StringComparer.OrdinalIgnoreCase);
            foreach (MaterialMeshDefinition definition in this.materialDefinitions)
            {
                SASMaterial material = Engine.Instance.MaterialManager.Load<SASEffect>(definition.materialName, contentManager);
                if (material == null) throw new Exception("The mesh references an invalid material");

                // Null or empty map names leave whatever map the material already had.
                if (!string.IsNullOrEmpty(definition.diffuseMapName))
                    material.DiffuseMap = contentManager.Load<Texture>(definition.diffuseMapName);
                if (!string.IsNullOrEmpty(definition.normalMapName))
                    material.NormalMap = contentManager.Load<Texture>(definition.normalMapName);
                if (!string.IsNullOrEmpty(definition.specularMapName))
                    material.SpecularMap = contentManager.Load<Texture>(definition.specularMapName);
                if (!string.IsNullOrEmpty(definition.environmentMapName))
                    material.EnvironmentMap = contentManager.Load<Texture>(definition.environmentMapName);
                if (!string.IsNullOrEmpty(definition.lightMapName))
                    material.LightMap = contentManager.Load<Texture>(definition.lightMapName);

                materials[definition.meshPartName ?? ""] = material;
            }

            Matrix[] boneTransforms = new Matrix[this.meshModel.Bones.Count];
            this.meshModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

            this.parts.Clear();
            foreach (ModelMesh mesh in this.meshModel.Meshes)
            {
                for (int i = 0; i < mesh.MeshParts.Count; i++)
                {
                    SASMaterial material;
                    if (materials.TryGetValue(mesh.Name + ":" + i, out material) ||
                        materials.TryGetValue(mesh.Name, out material))
                    {
                        this.parts.Add(new MeshPartMaterial()
                        {
                            mesh = mesh,
                            part = mesh.MeshParts[i],
                            material = material,
                            boneTransform = boneTransforms[mesh.ParentBone.Index]
                        });
                    }
                }
            }

            return true;
        }

        public void OnExecuteRenderCommand(SASMaterial material)
        {
            RaiseOnPrepareMaterial(this, material);
        }

        /// <summary>
        /// Queues every part whose material has a technique for the current render group. Must be
        /// called after OnLoad.
        /// </summary>
        public void Render(ref Matrix worldMatrix, GraphicsDevice myDevice)
        {
            RenderManager renderManager = Engine.Instance.RenderManager;

            for (int i = 0; i < this.parts.Count; i++)
            {
                MeshPartMaterial part = this.parts[i];
                if (part.material.Effect.IsTechniqueAvailable(SASEffect.currentRenderGroup))
                {
                    Matrix world = part.boneTransform * worldMatrix;
                    RenderCommand renderCommand = renderManager.BuildRenderCommand(part.mesh, part.part, ref world, part.material);

                    // Material preparation happens when the command runs, not when it is queued.
                    renderCommand.OnExecuteCommand += ExecuteRenderCommandDelegate;

                    renderManager.AddCommand(renderCommand, this.layer);
                }
            }
        }
    }
}
