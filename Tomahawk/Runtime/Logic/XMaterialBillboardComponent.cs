/*
 * Shows a camera-facing quad drawn with a serialized material. OnInitialize copies the material's
 * map names into a quad definition and builds a MaterialQuad in the chosen layer and resource
 * pool. It then attaches the quad to the inherited scene node and marks that node as a billboard.
 * Render groups set before initialization are stored and copied to the node at that point.
 * Readiness waits on both the base class and the quad.
 */
using Microsoft.Xna.Framework;

using Tomahawk.Runtime.Resources;
using Tomahawk.Runtime.Rendering.Materials;
using System.Xml.Serialization;

using Tomahawk.Runtime.Rendering;
using Tomahawk.Runtime.Rendering.Objects;

namespace Tomahawk.Runtime.Logic
{
    public class XMaterialBillboardComponent : XRenderableComponent
    {
        private MaterialQuad quadModel;

        [XmlElement("MaterialDefinition")]
        public SASMaterial.MaterialDefinition Material;

        /// <summary>
        /// Read only when OnInitialize builds the quad, so changing it afterwards only stores the
        /// value.
        /// </summary>
        protected RenderManager.Layers layer = RenderManager.Layers.Standard;
        [XmlElement("RenderLayer")]
        public RenderManager.Layers Layer
        {
            get
            {
                return this.layer;
            }
            set
            {
                this.layer = value;
            }
        }


        protected string renderGroups = "Color";
        /// Internal render group names to tell the component where it should be rendered.
        [XmlElement("RenderGroups")]
        public string RenderGroups
        {
            get
            {
                return this.renderGroups;
            }
            set
            {
                this.renderGroups = value;
                // The scene node is created in the base OnInitialize, so a value set earlier, for
                // example during XML loading, is only stored until OnInitialize applies it.
                if (this.SceneNode != null)
                {
                    this.SceneNode.RenderGroupNames = this.RenderGroups;
                }
            }
        }

        public MaterialQuad QuadModel
        {
            get { return this.quadModel; }
        }

        public XMaterialBillboardComponent()
        {
            this.RenderStage = Engine.RenderingStages.Scene;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Material must have been deserialized by now; a null definition makes this
            // dereference throw.
            MaterialQuad.MaterialQuadDefinition definition = new MaterialQuad.MaterialQuadDefinition {
                materialName = Material.MaterialName,
                diffuseMapName = Material.DiffuseMapName,
                normalMapName = Material.NormalMapName,
                specularMapName = Material.SpecularMapName,
                environmentMapName = Material.EnvironmentMapName,
                lightMapName = Material.LightMapName
            };
            // The quad exists only from here on, so checkResourcesReady must not run before
            // initialization.
            this.quadModel = new MaterialQuad(this.layer, definition, ResourcePool);

            /// Set the render group names
            this.SceneNode.RenderGroupNames = this.RenderGroups;

            /// Override scene node's attachment
            this.SceneNode.Attach(this.quadModel);

            /// Make it billboard!
            this.SceneNode.IsBillBoard = true;
        }

        protected override void OnUpdate(float elapsedTime)
        {
            base.OnUpdate(elapsedTime);
        }

        protected override bool checkResourcesReady()
        {
            // The base check comes first, so the quad's IsReady is read only when the base reports
            // ready.
            return base.checkResourcesReady() && this.quadModel.IsReady;
        }
    }
}
