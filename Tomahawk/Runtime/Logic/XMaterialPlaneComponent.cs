/*
 * Shows a material quad on its scene node. The quad is built at initialization from the map names
 * of the material definition, in the chosen render layer and resource pool.
 */
using Tomahawk.Runtime.Rendering.Objects;
using System.Xml.Serialization;
using Tomahawk.Runtime.Rendering.Materials;
using Microsoft.Xna.Framework;
using Tomahawk.Runtime.Scene;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Rendering;

namespace Tomahawk.Runtime.Logic
{
    public class XMaterialPlaneComponent : XRenderableComponent
    {
        MaterialQuad quadModel = null;
        [XmlElement("MaterialDefinition")]
        public SASMaterial.MaterialDefinition Material;
        
        public float DiffuseMapWidth
        {
            // Reports 0 until OnInitialize has created the quad.
            get { return quadModel == null ? 0 : quadModel.DiffuseMapWidth; }
        }

        public float DiffuseMapHeight
        {
            get { return quadModel == null ? 0 : quadModel.DiffuseMapHeight; }
        }

        /// <summary>
        /// Read only when OnInitialize builds the quad, so changing Layer afterwards does not move
        /// an existing quad.
        /// </summary>
        protected RenderManager.Layers layer = RenderManager.Layers.Standard;

        public XMaterialPlaneComponent()
        {
            RenderStage = Engine.RenderingStages.Scene;
        }

        [XmlElement("RenderLayer")]
        public RenderManager.Layers Layer
        {
            get { return layer; }
            set { layer = value; }
        }

        public MaterialQuad QuadModel
        {
            get { return quadModel; }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Material must be set before initialization; its name and each map name are copied
            // into the quad definition.
            MaterialQuad.MaterialQuadDefinition materialDefinition = new MaterialQuad.MaterialQuadDefinition
            {
                materialName = Material.MaterialName,
                diffuseMapName = Material.DiffuseMapName,
                normalMapName = Material.NormalMapName,
                specularMapName = Material.SpecularMapName,
                environmentMapName = Material.EnvironmentMapName,
                lightMapName = Material.LightMapName
            };
            quadModel = new MaterialQuad(layer, materialDefinition, ResourcePool);
            SceneNode.Attach(quadModel);
        }

        protected override void OnUpdate(float elapsedTime)
        {
            base.OnUpdate(elapsedTime);
        }

        protected override bool checkResourcesReady()
        {
            // Needs OnInitialize to have run first, since quadModel is null until then.
            return base.checkResourcesReady() && quadModel.IsReady;
        }
    }
}
