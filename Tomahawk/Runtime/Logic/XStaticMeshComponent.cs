/*
 * Abstract component that renders in the scene stage and takes its mesh name from XML. On
 * initialize it builds a BasicMesh from that name and attaches it to its scene node.
 */
using Tomahawk.Runtime.Physics;
using Tomahawk.Resources.Physics;
using Tomahawk.Runtime.Rendering.Objects;
using System.Xml.Serialization;

namespace Tomahawk.Runtime.Logic
{
    public abstract class XStaticMeshComponent : XRenderableComponent
    {
        [XmlElement("MeshName")]
        public string MeshName { get { return meshName; } set { meshName = value; } }

        public XStaticMeshComponent()
        {
            RenderStage = Engine.RenderingStages.Scene;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            meshModel = new BasicMesh(meshName);
            SceneNode.Attach(meshModel);
        }

        private string meshName;
        private BasicMesh meshModel;
    }
}
