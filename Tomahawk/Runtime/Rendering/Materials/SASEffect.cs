using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
    /// <summary>
    /// An effect with DirectX SAS semantics: its parameters are wrapped by SASParameter handlers
    /// chosen by semantic, and each render group draws with its own technique. By default the
    /// effect's first technique draws the Color group; SelectTechniques, or a Technique command in
    /// the effect's STANDARDSGLOBAL script, picks others.
    /// </summary>
    public class SASEffect
    {
        #region Render groups

        /// <summary>
        /// The render group being drawn. Its value indexes the render node lists and is the bit
        /// number of the matching RenderGroupFlags; custom groups follow Depth.
        /// </summary>
        public enum RenderGroup
        {
            None = -1,
            Color = 0,
            Canvas = 1,
            Depth = 2
        }

        /// <summary>
        /// The render groups a scene node belongs to, one bit per RenderGroup value.
        /// </summary>
        [Flags]
        public enum RenderGroupFlags
        {
            None = 0,
            Color = 1,
            Canvas = 2,
            Depth = 4
        }

        /// <summary>
        /// The group the scene is drawing now; objects draw with their technique for it.
        /// </summary>
        public static RenderGroup currentRenderGroup = RenderGroup.Color;

        /// <summary>
        /// Groups 0 to 15, one per bit of a scene node's mask.
        /// </summary>
        private const int RenderGroupCount = 16;

        /// <summary>
        /// Maps a group name, ignoring case, to its group: Color, Canvas, Depth, or a custom group
        /// known to the RenderManager (unknown names give Color).
        /// </summary>
        public static RenderGroup ParseRenderGroup(string name)
        {
            if (string.Compare(name, "COLOR", true) == 0)
                return RenderGroup.Color;
            if (string.Compare(name, "CANVAS", true) == 0)
                return RenderGroup.Canvas;
            if (string.Compare(name, "DEPTH", true) == 0)
                return RenderGroup.Depth;
            return (RenderGroup)RenderManager.ParseCustomRenderGroupId(name);
        }

        #endregion

        #region Events

        public delegate bool DrawGeometryDelegate(string script, RenderGroup group, GraphicsDevice device);
        public delegate bool DrawCanvasDelegate(string script, GraphicsDevice device);

        /// <summary>
        /// Raised when a script of this effect draws the scene's geometry of a group.
        /// </summary>
        public event DrawGeometryDelegate OnDrawGeometry;

        /// <summary>
        /// Raised when a script of this effect draws the canvas.
        /// </summary>
        public event DrawCanvasDelegate OnDrawCanvas;

        #endregion

        #region Fields

        protected Effect effect;
        protected SASParameterCollection parameters = new SASParameterCollection();
        protected Dictionary<string, SASTechnique> techniques = new Dictionary<string, SASTechnique>(StringComparer.OrdinalIgnoreCase);
        protected SASTechnique[] groupTechniques = new SASTechnique[RenderGroupCount];
        private ScreenQuad screenQuad;
        private bool commandsBegun;

        #endregion

        #region Properties

        /// <summary>
        /// The parameters by name, ignoring case; a missing name gives null.
        /// </summary>
        public SASParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        /// <summary>
        /// The technique for the current render group, or null when the effect has none for it.
        /// </summary>
        public SASTechnique CurrentTechnique
        {
            get
            {
                if (!this.IsTechniqueAvailable(currentRenderGroup))
                    return null;
                return this.groupTechniques[(int)currentRenderGroup];
            }
        }

        #endregion

        /// <summary>
        /// Loads the effect file, clones it so that parameter values are this effect's own, and
        /// builds its parameters and techniques.
        /// </summary>
        public virtual bool Initialize(string effectFile, ContentManager contentManager)
        {
            Effect loaded = contentManager.Load<Effect>(effectFile);
            lock (Engine.ResourceLock)
            {
                this.effect = loaded.Clone(Engine.Instance.GraphicsDevice);
            }

            SASScriptParameter globalScript = null;
            foreach (EffectParameter parameter in this.effect.Parameters)
            {
                SASParameter sasParameter = SASParameterBuilder.Build(parameter);
                this.parameters.Add(sasParameter);
                if (sasParameter is SASScriptParameter)
                    globalScript = (SASScriptParameter)sasParameter;
            }

            for (int t = 0; t < this.effect.Techniques.Count; t++)
            {
                SASTechnique technique = new SASTechnique();
                technique.Initialize(this, this.effect.Techniques[t]);
                this.techniques[technique.Name] = technique;
                if (t == 0)
                    this.groupTechniques[(int)RenderGroup.Color] = technique;
            }

            // The STANDARDSGLOBAL script may pick other techniques.
            if (globalScript != null)
                globalScript.Execute(this);

            return true;
        }

        /// <summary>
        /// Picks techniques per render group. The pattern holds entries separated by '|', each
        /// "group?name:name..." (or just "name:name..." for Color); the group gets the first
        /// listed technique that exists and validates, or none. For example "Color?Fire" draws
        /// the Color group with technique Fire.
        /// </summary>
        public void SelectTechniques(string pattern)
        {
            foreach (string entry in pattern.Split('|'))
            {
                string names = entry;
                RenderGroup group = RenderGroup.Color;
                int question = entry.IndexOf('?');
                if (question >= 0)
                {
                    group = ParseRenderGroup(entry.Substring(0, question).Trim());
                    names = entry.Substring(question + 1);
                }
                if ((int)group < 0 || (int)group >= RenderGroupCount)
                    continue;

                SASTechnique selected = null;
                foreach (string name in names.Split(':'))
                {
                    SASTechnique technique;
                    if (this.techniques.TryGetValue(name.Trim(), out technique) && technique.Valid)
                    {
                        selected = technique;
                        break;
                    }
                }
                this.groupTechniques[(int)group] = selected;
            }
        }

        /// <summary>
        /// True when the effect has a technique for the group.
        /// </summary>
        public bool IsTechniqueAvailable(RenderGroup group)
        {
            int index = (int)group;
            return index >= 0 && index < RenderGroupCount && this.groupTechniques[index] != null;
        }

        /// <summary>
        /// Refreshes the parameters whose update mode includes the given one from the
        /// environment.
        /// </summary>
        public bool Update(SASRenderEnvironment environment, SASParameter.UpdateType updateType)
        {
            bool result = true;
            List<SASParameter> list = this.parameters.list;
            for (int i = 0, count = list.Count; i < count; i++)
            {
                if ((list[i].UpdateMode & updateType) != 0)
                    result &= list[i].Update(environment);
            }
            return result;
        }

        #region Commands

        /// <summary>
        /// Begins the effect with the current group's technique before a batch of render commands.
        /// </summary>
        public void BeginCommands(GraphicsDevice device)
        {
            SASTechnique technique = this.CurrentTechnique;
            this.commandsBegun = technique != null;
            if (this.commandsBegun)
            {
                this.effect.CurrentTechnique = technique.Technique;
                this.effect.Begin();
            }
        }

        /// <summary>
        /// Ends the effect after a batch of render commands.
        /// </summary>
        public void EndCommands(GraphicsDevice device)
        {
            if (this.commandsBegun)
            {
                this.effect.End();
                this.commandsBegun = false;
            }
        }

        #endregion

        #region Scene

        /// <summary>
        /// Draws the whole scene with this effect's current technique (the scene shader's job).
        /// False when the effect has no technique for the current group.
        /// </summary>
        public bool DrawScene(GraphicsDevice device)
        {
            SASTechnique technique = this.CurrentTechnique;
            if (technique == null)
                return false;

            SASRenderEnvironment environment = Engine.Instance.RenderManager.Environment;
            environment.cache.ResetAll();
            this.Update(environment, SASParameter.UpdateType.UpdatePerFrame);

            return technique.DrawScene(device);
        }

        /// <summary>
        /// Creates the render targets and depth buffers that the parameters describe, sized from
        /// the current viewport.
        /// </summary>
        public bool LoadSurfaces(GraphicsDevice device)
        {
            bool result = true;
            foreach (SASParameter parameter in this.parameters.list)
            {
                if (parameter is SASRenderTargetParameter)
                    result &= ((SASRenderTargetParameter)parameter).LoadRenderTarget(device);
                else if (parameter is SASDepthStencilParameter)
                    result &= ((SASDepthStencilParameter)parameter).LoadDepthStencilBuffer(device);
            }
            return result;
        }

        /// <summary>
        /// Releases the render targets and depth buffers made by LoadSurfaces.
        /// </summary>
        public bool UnloadSurfaces(GraphicsDevice device)
        {
            foreach (SASParameter parameter in this.parameters.list)
            {
                if (parameter is SASRenderTargetParameter)
                    ((SASRenderTargetParameter)parameter).UnloadRenderTarget();
                else if (parameter is SASDepthStencilParameter)
                    ((SASDepthStencilParameter)parameter).UnloadDepthStencilBuffer();
            }
            return true;
        }

        /// <summary>
        /// Asks the subscribers to draw the geometry of a group; true when nobody listens.
        /// </summary>
        public bool RaiseDrawGeometry(string script, RenderGroup group, GraphicsDevice device)
        {
            if (this.OnDrawGeometry != null)
                return this.OnDrawGeometry(script, group, device);
            return true;
        }

        /// <summary>
        /// Asks the subscribers to draw the canvas; true when nobody listens.
        /// </summary>
        public bool RaiseDrawCanvas(string script, GraphicsDevice device)
        {
            if (this.OnDrawCanvas != null)
                return this.OnDrawCanvas(script, device);
            return true;
        }

        /// <summary>
        /// Draws a quad over the whole render target with the context's pass.
        /// </summary>
        internal bool DrawBuffer(ref SASScript.Context context)
        {
            if (context.sasPass == null)
                return false;

            if (this.screenQuad == null)
            {
                lock (Engine.ResourceLock)
                {
                    this.screenQuad = new ScreenQuad(context.device);
                }
            }

            this.effect.CurrentTechnique = context.sasPass.Technique.Technique;
            this.effect.Begin();
            context.sasPass.Pass.Begin();
            this.screenQuad.Render(new Vector2(-1, 1), new Vector2(1, -1), context.device);
            context.sasPass.Pass.End();
            this.effect.End();
            return true;
        }

        #endregion
    }
}
