using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Tomahawk.Runtime.Debug;
using Tomahawk.Runtime.Rendering;

namespace Tomahawk.Runtime.Scene
{
    public class SceneManager
    {
        internal delegate bool VisitSceneDelegate(SceneNode node);

        /// <summary>
        /// These are powers of two so they can be combined.
        /// </summary>
        [Flags]
        internal enum VisitSceneFlags : int
        {
            None     = 0,
            AllNodes = 1,
            AllVisibleNodes = 2,
            AllRenderableNodes = 4,
        }

        //Simple name->node mapping for all of the
        //nodes on the scene. This is a look-up for
        //quick access as opposed to recurisvely traversing
        //the entire scene node structure.
        private Dictionary<string, SceneNode> nodeList;

        //We are seperating the lights into two lists because
        //every light that can cast a shadow will be properly
        //affected by the shadow map, whereas lights that cannot
        //will be used in the explicit forward pass. While it is
        //okay if there are large amounts of normal, non-shadow
        //casting lights, we should try to keep shadow casting
        //lights to a minimum, ideally to just 1 or 2 per scene.
        private List<Light> shadowLightList;
        private List<Light> normalLightList;

        private SceneNode rootNode;
        public SceneNode RootNode
        {
            get { return rootNode; }
        }

        private Matrix _RootWorldMatrix = Matrix.Identity;

        public SceneManager()
        {
            nodeList = new Dictionary<string, SceneNode>();
            shadowLightList = new List<Light>();
            normalLightList = new List<Light>();

            rootNode = SceneNode.CreateRootSceneNode();
        }

        public void Update()
        {
            // This resets to identity each frame, so the tree always derives world matrices from
            // an untransformed root.
            _RootWorldMatrix = Matrix.Identity;

            if (rootNode != null)
            {
                rootNode.Update(ref _RootWorldMatrix, false);
            }
        }

        /// <summary>
        /// Copies the active camera's view and projection into the shared render environment. This
        /// needs an active camera.
        /// </summary>
        internal void PreRender(GraphicsDevice device)
        {
            SASRenderEnvironment env = Engine.Instance.RenderManager.Environment;
            Camera camera = Engine.Instance.CameraManager.ActiveCamera;

            Matrix view = camera.ViewMatrix;
            Matrix proj = camera.ProjectionMatrix;
            Vector3 eye = camera.EyePosition;

            env.projection = proj;
            env.view = view;
        }

        internal void Render(GraphicsDevice device)
        {
            if (rootNode != null)
            {
                rootNode.Render(device, true);
            }
        }

        internal void Visit(VisitSceneDelegate callback, VisitSceneFlags flags)
        {
            if (rootNode != null)
            {
                rootNode.Visit(callback, flags);
            }
        }

        internal void PostRender(GraphicsDevice device)
        {
        }

        internal void RegisterNode(SceneNode node, string nodeName)
        {
            nodeList.Add(nodeName, node);
        }

        /// <summary>
        /// A linear scan by reference. The loop breaks before removing, so the dictionary isn't
        /// changed while it is being enumerated. A node that isn't found is ignored.
        /// </summary>
        internal void UnregisterNode(SceneNode node)
        {
            string nodeName = "";

            foreach (string name in nodeList.Keys)
            {
                if (nodeList[name] == node)
                {
                    nodeName = name;
                    break;
                }
            }

            if (nodeName != "")
            {
                nodeList.Remove(nodeName);
            }
        }

        public SceneNode GetNodeByName(string nodeName)
        {
            SceneNode node = null;
            nodeList.TryGetValue(nodeName, out node);
            return node;
        }

        /// <summary>
        /// Returns null when the chosen list is empty. On equal distances, the earlier light in the
        /// list is kept.
        /// </summary>
        internal Light GetClosestLight(Matrix worldMatrix, bool isShadowCasting)
        {
            Light closestLight = null;
            // -1 marks "none yet", since lengths are never negative.
            float closestLightDistance = -1;

            List<Light> relevantLightlist = normalLightList;

            if (isShadowCasting)
            {
                relevantLightlist = shadowLightList;
            }

            foreach (Light light in relevantLightlist)
            {
                float newDistance = (light.EyePosition - worldMatrix.Translation).Length();

                if (closestLightDistance == -1)
                {
                    closestLightDistance = newDistance;
                    closestLight = light;
                }
                else if (newDistance < closestLightDistance)
                {
                    closestLightDistance = newDistance;
                    closestLight = light;
                }
            }

            return closestLight;
        }

        public Camera CreateCamera(Viewport viewport, string name)
        {
            Camera newCamera = new Camera();
            Engine.Instance.CameraManager.AddCamera(newCamera, name);

            return newCamera;
        }

        public Light CreateLight(string name, bool castShadows)
        {
            Light newLight = new Light();

            // Each light goes into exactly one list, and that list decides which GetClosestLight
            // lookups can find it.
            if (castShadows)
                shadowLightList.Add(newLight);
            else
                normalLightList.Add(newLight);

            return newLight;
        }
    }
}
