/*
 * A scene component that builds a material mesh from a mesh name and a list of per-part material
 * definitions read from XML, then attaches it to its scene node. OnInitialize copies each material
 * definition into a mesh definition, creates the MaterialMesh from the resource pool with the
 * chosen layer, applies the render group names and attaches the mesh. The component counts as
 * ready only when both the base resources and the mesh are ready.
 */
namespace Tomahawk.Runtime.Logic {
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using Tomahawk.Serialization.SerialBoost;
	using Microsoft.Xna.Framework.Content;
	using Microsoft.Xna.Framework.Graphics;
    using Tomahawk.Runtime.Rendering;
    using Tomahawk.Runtime.Rendering.Objects;
    using Tomahawk.Runtime.Rendering.Materials;

    public class XMaterialMeshComponent : XRenderableComponent {

		private string meshName;
        protected MaterialMesh meshModel;

        private SerializableList<SASMaterial.MaterialDefinition> materials = new SerializableList<SASMaterial.MaterialDefinition>();

		protected RenderManager.Layers layer = RenderManager.Layers.Standard;
		protected string renderGroups = "Color";

		public XMaterialMeshComponent() : base() {
			// Renders in the scene stage.
			RenderStage = Engine.RenderingStages.Scene;
		}

		[XmlElement("MeshName")]
		public string MeshName {
            get { return meshName; }
            set { 
				meshName = value; }
		}

        [XmlElement("Materials")]
        public SerializableList<SASMaterial.MaterialDefinition> Materials {
            get { return materials; }
            set { materials = value; }
        }
	
		[XmlElement("RenderLayer")]
		public RenderManager.Layers Layer {
			get { return layer; }
			set {
				// The layer is read only in OnInitialize, so changing it afterwards does not
				// affect a mesh that already exists.
				layer = value;
			}
		}

		[XmlElement("RenderGroups")]
		public string RenderGroups {
            get { return renderGroups; }
			set { 
				renderGroups = value;
                // Without a scene node the value is only stored, and OnInitialize applies it
                // later.
                if (SceneNode != null) {
                    SceneNode.RenderGroupNames = RenderGroups;
                }
			}
		}

        public MaterialMesh MeshModel {
            get { return meshModel; }
        }

        protected override void OnInitialize() {
            base.OnInitialize();
            // One mesh definition per material entry, copying its part name, material name and
            // texture map names.
            List<MaterialMesh.MaterialMeshDefinition> meshDef = new List<MaterialMesh.MaterialMeshDefinition>();
			foreach (SASMaterial.MaterialDefinition material in materials) {
                MaterialMesh.MaterialMeshDefinition meshDefinition = new MaterialMesh.MaterialMeshDefinition() {
                    meshPartName = material.MeshPartName,
                    materialName = material.MaterialName,
                    diffuseMapName = material.DiffuseMapName,
                    normalMapName = material.NormalMapName,
                    specularMapName = material.SpecularMapName,
                    environmentMapName = material.EnvironmentMapName,
                    lightMapName = material.LightMapName
                };
                meshDef.Add(meshDefinition);
			}
            meshModel = new MaterialMesh(MeshName, Layer, meshDef, ResourcePool);
            SceneNode.RenderGroupNames = RenderGroups;
            SceneNode.Attach(meshModel);
        }

        protected override bool checkResourcesReady() {
            // meshModel is created in OnInitialize, so this check depends on initialization having
            // run first.
            return base.checkResourcesReady() && meshModel.IsReady;
        }
	}
}
