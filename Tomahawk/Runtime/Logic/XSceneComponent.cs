/*
 * Gives each component its own scene node, created under the scene root during initialization and
 * destroyed before the component goes away. Parenting, visibility and the pre-render hook all act
 * through that node.
 */
using Microsoft.Xna.Framework;

namespace Tomahawk.Runtime.Logic
{
    public class XSceneComponent : XComponent
    {
        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.UpdateRequired = true;
            // Until this runs the node is null, so calling SetParent or SetVisible earlier throws.
            this.sceneNode = Engine.Instance.SceneManager.RootNode.CreateChildSceneNode();
        }

        internal void PreRender()
        {
            this.OnPreRender();
        }

        protected virtual void OnPreRender()
        {
        }

        public override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
            this.sceneNode.Destroy();
            // Clearing the field means later calls fail instead of touching a destroyed node.
            this.sceneNode = null;
        }

        public void SetParent(XSceneComponent xSceneComponent)
        {
            // Re-parents this node from the scene root to the other component's node.
            this.sceneNode.SetParent(xSceneComponent.sceneNode);
        }

        /// Changes visibility.
        public void SetVisible(bool value, bool propagate)
        {
            this.sceneNode.setVisible(value, propagate);
        }

        private Tomahawk.Runtime.Scene.SceneNode sceneNode;
        public Tomahawk.Runtime.Scene.SceneNode SceneNode
        {
            get { return this.sceneNode; }
        }
    }
}
