using Tomahawk.Runtime.Rendering;
using System.Xml.Serialization;

namespace Tomahawk.Runtime.Logic
{
    /// <summary>
    /// Adds a resource pool name and render stage to scene components; the overrides only defer to
    /// the base.
    /// </summary>
    public abstract class XRenderableComponent : XSceneComponent
    {
        /// Required physical resource pool containing resource(s) referenced by this component.
        [XmlAttribute("pool")]
        public string ResourcePool
        {
            get;
            set;
        }

        /// Defines the stage during which this component should be rendered.
        private Engine.RenderingStages renderStage;

        /// Defines the stage during which this component should be rendered.
        public Engine.RenderingStages RenderStage
        {
            get { return this.renderStage; }
            set { this.renderStage = value; }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
        }

        protected override void OnUpdate(float elapsedTime)
        {
            base.OnUpdate(elapsedTime);
        }

        protected override void OnPreRender()
        {
            base.OnPreRender();
        }
    }
}
