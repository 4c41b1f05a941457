/*
 * Collects and executes the frame's draw work. PreRender walks the scene and sorts visible nodes
 * into sixteen lists by the bits of their render-group mask. The scene shader's geometry callback
 * renders one list and then drains the queued RenderCommands, which are grouped per layer and per
 * effect; PostRender empties the node lists. Commands and per-effect queues are recycled through
 * two pools so that steady-state frames allocate little. Setting SceneShader loads its surfaces
 * and attaches the geometry and canvas callbacks that drive this path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Resources;
using Tomahawk.Runtime.Rendering.LightningBolts;
using Tomahawk.Runtime.Rendering.Materials;
using Tomahawk.Runtime.Rendering.Objects;
using Tomahawk.Runtime.Rendering.Particles;
using Tomahawk.Runtime.Scene;
using Tomahawk.Runtime.Utils;

namespace Tomahawk.Runtime.Rendering
{
    public class RenderManager
    {
        /// <summary>
        /// Layer order is draw order: ExecuteCommands walks the layers from Background_1 to
        /// Foreground_3, and LayerCount sizes the per-layer table array.
        /// </summary>
        public enum Layers
        {
            Background_1,
            Background_2,
            Background_3,
            Standard,
            Transparency,
            Gameplay_1,
            Gameplay_2,
            Gameplay_3,
            Foreground_1,
            Foreground_2,
            Foreground_3,
            LayerCount
        }

        /// <summary>
        /// Undefined has the value 3, so the two parsers below map between "Undefined" and 3.
        /// </summary>
        public enum CustomRenderGroup
        {
            Undefined = 3,
        }

        static Profile RenderSceneSection =
            Profile.Get("RenderManager.RenderScene");
        static Profile RenderCanvasSection =
            Profile.Get("RenderManager.RenderCanvas");
        static Profile ExecuteCommandsSection =
            Profile.Get("RenderManager.ExecuteRenderCommands");

        public static Type CustomRenderGroupEnumeration =
            typeof(CustomRenderGroup);

        /// <summary>
        /// Matching ignores case, so "undefined" gives 3; a numeric string such as "5" parses to 5
        /// through Enum.Parse; a null, empty or unparsable name gives 0.
        /// </summary>
        public static int ParseCustomRenderGroupId(string name)
        {
            if (name == null || name.Length == 0)
                return 0;

            try
            {
                var enumValue = Enum.Parse(CustomRenderGroupEnumeration, name, true);
                return (int)enumValue;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Enum.Parse accepts the numeric text of id, so 3 gives "Undefined"; the catch returns
        /// "Color" if parsing throws.
        /// </summary>
        public static string ParseCustomRenderGroupName(int id)
        {
            try
            {
                var enumValue = Enum.Parse(CustomRenderGroupEnumeration, id.ToString(), true);
                return enumValue.ToString();
            }
            catch
            {
                return "Color";
            }
        }

        #region Private classes
        internal class RenderNodeList : List<SceneNode>
        {
            public RenderNodeList(int size)
                : base(size) { }
        }
        #endregion

        #region Internal structures
        internal class CommandQueue : Queue<RenderCommand>
        {
            public CommandQueue(int size) : base(size) { }
        }
        internal class CommandQueueTable :
            Dictionary<SASEffect, CommandQueue>
        {
            public CommandQueueTable()
                : base() { }
        };

        /// <summary>
        /// One list per render-group bit; OnVisitScene fills them and PostRender clears them.
        /// </summary>
        internal RenderNodeList[] renderNodes;
        /// <summary>
        /// Each layer's table maps an effect to the queue of commands drawn with it, so
        /// ExecuteCommands binds each effect once per layer.
        /// </summary>
        internal CommandQueueTable[] renderCommands;
        #endregion

        #region Properties
        public SASRenderEnvironment Environment
        {
            get { return environment; }
        }

        private SASMaterial objectShaderOverride;
        public SASMaterial ObjectShaderOverride
        {
            get { return objectShaderOverride; }
            set { objectShaderOverride = value; }
        }

        private SASMaterial sceneShader;
        public SASMaterial SceneShader
        {
            get { return sceneShader; }
            // Unloads the previous shader's surfaces, then loads the new one's and subscribes the
            // callbacks that call OnDrawGeometry and OnDrawCanvas.
            set
            {
                if (sceneShader != null)
                    sceneShader.Effect.UnloadSurfaces(Engine.Instance.GraphicsDevice);

                sceneShader = value;
                sceneShader.Effect.LoadSurfaces(Engine.Instance.GraphicsDevice);
                sceneShader.Effect.OnDrawGeometry +=
                    OnDrawGeometry;
                sceneShader.Effect.OnDrawCanvas +=
                    OnDrawCanvas;
            }
        }
        #endregion

        protected SASRenderEnvironment environment =
            new SASRenderEnvironment();
        /// <summary>
        /// Cleared commands return here after drawing; BuildRenderCommand takes from this pool
        /// before allocating a new one.
        /// </summary>
        private CommandQueue renderCommandPool =
            new CommandQueue(1000);
        /// <summary>
        /// Emptied per-effect queues return here from ExecuteCommands and are reused by AddCommand.
        /// </summary>
        private Queue<CommandQueue> commandQueuePool =
            new Queue<CommandQueue>(100);

        public RenderManager()
        {
            // The layer tables get LayerCount (11) entries, while the node lists get 16, one for
            // each bit of the render-group mask read in OnVisitScene.
            var count = (int)Layers.LayerCount;
            renderCommands = new CommandQueueTable[count];
            for (var i = 0; i < count; i++)
                renderCommands[i] = new CommandQueueTable();

            count = 16;
            renderNodes = new RenderNodeList[count];
            for (var i = 0; i < count; i++)
                renderNodes[i] = new RenderNodeList(1000);
        }

        /// <summary>
        /// Each overload takes a pooled command when one is free and otherwise allocates one, then
        /// overwrites every field Execute reads. This variant draws an indexed triangle list over
        /// the part's range of the mesh's shared buffers.
        /// </summary>
        internal RenderCommand BuildRenderCommand(ModelMesh mesh, ModelMeshPart part, ref Matrix worldMatrix, SASMaterial material)
        {
            RenderCommand command = null;
            if (renderCommandPool.Count <= 0)
            {
                command = new RenderCommand();
            }
            else
            {
                command = renderCommandPool.Dequeue();
            }

            command.indexBuffer = mesh.IndexBuffer;
            command.vertexBuffer = mesh.VertexBuffer;
            command.vertexDeclaration = part.VertexDeclaration;
            command.streamOffset = part.StreamOffset;

            command.context.primitiveType = PrimitiveType.TriangleList;
            command.context.baseVertex = part != null ? part.BaseVertex : 0;
            command.context.numVertices = part != null ? part.NumVertices : 0;
            command.context.indexedVertices = true;
            command.context.startIndex = part != null ? part.StartIndex : 0;
            command.context.primitiveCount = part != null ? part.PrimitiveCount : 0;
            command.world = worldMatrix;
            command.material = material;
            return command;
        }

        /// <summary>
        /// A quad is four indexed vertices forming two triangles, starting at index 0.
        /// </summary>
        internal RenderCommand BuildRenderCommand(MaterialQuad quad, ref Matrix worldMatrix, SASMaterial material)
        {
            RenderCommand command = null;
            if (renderCommandPool.Count <= 0)
            {
                command = new RenderCommand();
            }
            else
            {
                command = renderCommandPool.Dequeue();
            }

            command.indexBuffer = quad.Indices;
            command.vertexBuffer = quad.Vertices;
            command.vertexDeclaration = quad.Declaration;
            command.streamOffset = 0;

            command.context.primitiveType = PrimitiveType.TriangleList;
            command.context.baseVertex = 0;
            command.context.numVertices = 4;
            command.context.indexedVertices = true;
            command.context.startIndex = 0;
            command.context.primitiveCount = 2;
            command.world = worldMatrix;
            command.material = material;
            return command;
        }

        /// <summary>
        /// Particles draw as a non-indexed point list: baseVertex is the first particle and
        /// primitiveCount the number of points, with no index buffer bound.
        /// </summary>
        internal RenderCommand BuildRenderCommand(ParticleSystem particles, int firstParticle, int particleCount, ref Matrix worldMatrix, SASParticles material)
        {
            RenderCommand command = null;
            if (renderCommandPool.Count <= 0)
            {
                command = new RenderCommand();
            }
            else
            {
                command = renderCommandPool.Dequeue();
            }

            command.indexBuffer = null;
            command.vertexBuffer = particles.VertexBuffer;
            command.vertexDeclaration = particles.VertexDeclaration;
            command.streamOffset = 0;

            command.context.primitiveType = PrimitiveType.PointList;
            command.context.baseVertex = firstParticle;
            command.context.numVertices = 1;
            command.context.indexedVertices = false;
            command.context.startIndex = 0;
            command.context.primitiveCount = particleCount;
            command.world = worldMatrix;
            command.material = material;
            return command;
        }

        /// <summary>
        /// The bolt supplies its own buffers; the vertex and primitive counts come from the caller.
        /// </summary>
        internal RenderCommand BuildRenderCommand(LightningBolt bolt, int vertexCount, int primitiveCount, ref Matrix worldMatrix, SASLightningBolt material)
        {
            RenderCommand command = null;
            if (renderCommandPool.Count <= 0)
            {
                command = new RenderCommand();
            }
            else
            {
                command = renderCommandPool.Dequeue();
            }

            command.indexBuffer = bolt.IndexBuffer;
            command.vertexBuffer = bolt.VertexBuffer;
            command.vertexDeclaration = bolt.VertexDeclaration;
            command.streamOffset = 0;

            command.context.primitiveType = PrimitiveType.TriangleList;
            command.context.baseVertex = 0;
            command.context.numVertices = vertexCount;
            command.context.indexedVertices = true;
            command.context.startIndex = 0;
            command.context.primitiveCount = primitiveCount;
            command.world = worldMatrix;
            command.material = material;
            return command;
        }

        /// <summary>
        /// Drops the pooled commands so they can be collected; later builds allocate new ones.
        /// </summary>
        public void ClearRenderCommandPool()
        {
            renderCommandPool.Clear();
        }

        /// <summary>
        /// Returns false when no scene shader or effect is set; otherwise returns the result of
        /// reloading its surfaces on the given device.
        /// </summary>
        internal bool ReloadSurfaces(GraphicsDevice device)
        {
            bool success = false;
            if (sceneShader != null && sceneShader.Effect != null)
            {
                success = sceneShader.Effect.LoadSurfaces(device);
            }
            return success;
        }

        /// <summary>
        /// Renders the node list whose index equals the group's value, skipping this step for
        /// RenderGroup.None, then drains the queued commands of every layer.
        /// </summary>
        protected bool OnDrawGeometry(string script, SASEffect.RenderGroup group, GraphicsDevice device)
        {
            if (group != SASEffect.RenderGroup.None)
            {
                var list = renderNodes[(int)group];
                int count = list.Count();
                for (var i = 0; i < count; i++)
                {
                    list[i].Render(device, false);
                }
            }

            ExecuteCommands(device);
            return true;
        }

        protected bool OnDrawCanvas(string script, GraphicsDevice device)
        {
            var element = Engine.Instance.CanvasManager;
            element.Render();
            return true;
        }

        /// <summary>
        /// When an object shader override is set, the command is filed under the override's effect
        /// and its material is replaced by the override, so every object draws with that one
        /// material. Otherwise it is filed under its own material's effect. A missing queue comes
        /// from the pool or is allocated with a capacity of 1000.
        /// </summary>
        internal bool AddCommand(RenderCommand command, Layers layer)
        {
            CommandQueue commandQueue = null;
            CommandQueueTable commands = renderCommands[(int)layer];

            if (objectShaderOverride != null)
            {
                if (!commands.TryGetValue(objectShaderOverride.Effect, out commandQueue))
                {
                    if (commandQueuePool.Count <= 0)
                    {
                        commandQueue = new CommandQueue(1000);
                    }
                    else
                    {
                        commandQueue = commandQueuePool.Dequeue();
                    }
                    commands.Add(objectShaderOverride.Effect, commandQueue);
                }
                command.material = objectShaderOverride;
                commandQueue.Enqueue(command);
            }
            else
            {
                if (!commands.TryGetValue(command.material.Effect, out commandQueue))
                {
                    if (commandQueuePool.Count <= 0)
                    {
                        commandQueue = new CommandQueue(1000);
                    }
                    else
                    {
                        commandQueue = commandQueuePool.Dequeue();
                    }
                    commands.Add(command.material.Effect, commandQueue);
                }
                commandQueue.Enqueue(command);
            }

            return true;
        }

        private bool OnVisitScene(SceneNode node)
        {
            // Example: a visible node whose mask is 0b101 lands in lists 0 and 2; an invisible
            // node lands in none.
            int count = 16;
            // Bit i of the node's group mask places the node in list i.
            for (int i = 0, mask = 0x1; i < count; ++i, mask <<= 1)
            {
                var group = node.RenderGroups;
                if (node.Visible && (((int)group & mask) != 0))
                {
                    renderNodes[i].Add(node);
                }
            }

            return true;
        }

        /// <summary>
        /// Must run before the scene shader draws so that the node lists are filled; PostRender
        /// clears them afterwards so nodes are not listed twice in the next frame.
        /// </summary>
        internal bool PreRender(GraphicsDevice device)
        {
            var scene = Engine.Instance.SceneManager;
            scene.Visit(OnVisitScene, SceneManager.VisitSceneFlags.AllRenderableNodes);

            return true;
        }

        internal bool PostRender(GraphicsDevice device)
        {
            int count = 16;
            for (var i = 0; i < count; i++)
                renderNodes[i].Clear();

            return true;
        }

        /// <summary>
        /// Layers are drawn in order and, within a layer, effects are drawn in the table's
        /// enumeration order. Each effect gets a per-frame update and BeginCommands. For each
        /// command, the per-object matrix cache is marked dirty, the material's maps and the world
        /// matrix are copied into the environment, and a per-object update runs before Execute. The
        /// result is false if any command failed, but all commands are still drained.
        /// </summary>
        protected bool ExecuteCommands(GraphicsDevice device)
        {
            bool success = true;

            // Starting from a reset cache forces the first command to bind its buffers, because a
            // streamOffset of -1 never matches.
            environment.cache.ResetAll();

            int layerCount = renderCommands.Count();
            for (var i = 0; i < layerCount; i++)
            {
                var layer = renderCommands[i];
                foreach (var entry in layer)
                {
                    var effect = entry.Key;
                    effect.Update(environment, SASParameter.UpdateType.UpdatePerFrame);
                    effect.BeginCommands(device);

                    while (entry.Value.Count > 0)
                    {
                        var command = entry.Value.Dequeue();

                        // Update any per-object data
                        environment.cache.ResetPerObjectMatrices();
                        environment.DiffuseMap = command.material.DiffuseMap;
                        environment.NormalMap = command.material.NormalMap;
                        environment.SpecularMap = command.material.SpecularMap;
                        environment.EnvironmentMap = command.material.EnvironmentMap;
                        environment.LightMap = command.material.LightMap;
                        environment.world = command.world;
                        effect.Update(environment, SASParameter.UpdateType.UpdatePerObject);
                        // Using &= keeps the loop going after a failure, so the queue is always
                        // emptied.
                        success &= command.Execute(environment, device);

                        // Store the command and clear its values
                        command.Clear();

                        // Move the command from the renderCommands queue
                        // to the commandPool
                        renderCommandPool.Enqueue(command);
                    }

                    // Return the empty command queue to the memory pool and
                    // remove it from the rendering list
                    entry.Value.Clear();
                    // The queue goes back to the pool while the table still references it;
                    // layer.Clear below removes that reference before AddCommand can reuse the
                    // queue.
                    commandQueuePool.Enqueue(entry.Value);

                    effect.EndCommands(device);
                }

                layer.Clear();
            }

            // Clearing the cached buffers means the next pass rebinds from scratch instead of
            // relying on device state set in between.
            environment.cache.ResetBuffers();
            return success;
        }

        /// <summary>
        /// Discards every queued command without drawing it, keeps the effect entries in the
        /// tables, and empties both pools.
        /// </summary>
        internal bool ClearCommands()
        {
            int layerCount = renderCommands.Count();
            for (var i = 0; i < layerCount; i++)
            {
                var layer = renderCommands[i];
                foreach (var entry in layer)
                {
                    entry.Value.Clear();
                }
            }

            renderCommandPool.Clear();
            commandQueuePool.Clear();
            return true;
        }
    }
}
