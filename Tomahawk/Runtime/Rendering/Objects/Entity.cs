/*
 * A loadable resource that records the scene node it belongs to. Outside code can read the node,
 * but only internal code can set it, through setParentSceneNode.
 */
using Tomahawk.Runtime.Resources;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Objects
{
    public abstract class Entity : LoadableResource
    {
        private Scene.SceneNode parentSceneNode;
        public Scene.SceneNode ParentSceneNode
        {
            get
            {
                return parentSceneNode;
            }
        }

        internal void setParentSceneNode(Scene.SceneNode node) { parentSceneNode = node; }
    }
}
