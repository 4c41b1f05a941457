/*
 * Wraps one effect technique for drawing: Initialize validates it, picks up an optional SCRIPT
 * annotation and builds a SASPass for each pass, keyed by name. DrawMesh and DrawScene both run
 * the technique's script when there is one and otherwise walk the passes in technique order,
 * setting context.sasPass before each. DrawScene also builds the script context from the engine's
 * render environment and, without a script, clears the target, draws each pass in the Color render
 * group and then renders the canvas.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Rendering.Materials;
using System;

namespace Tomahawk.Runtime.Rendering.Materials
{
    public sealed class SASTechnique
    {
        private SASScript script;
        private bool valid;
        private SASEffect sasEffect;
        private EffectTechnique technique;
        /// <summary>
        /// Pass names compare ignoring case, and Add throws on a duplicate, so Initialize can run
        /// only once on an instance.
        /// </summary>
        private Dictionary<string, SASPass> passTable = new Dictionary<string, SASPass>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets the script.
        /// </summary>
        /// <value>The script.</value>
        public SASScript Script
        {
            get { return this.script; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="SASTechnique"/> is valid.
        /// </summary>
        /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
        public bool Valid
        {
            get { return this.valid; }
        }

        /// <summary>
        /// Gets the effect.
        /// </summary>
        /// <value>The effect.</value>
        public SASEffect Effect
        {
            get { return sasEffect; }
        }

        /// <summary>
        /// Gets the technique.
        /// </summary>
        /// <value>The technique.</value>
        public EffectTechnique Technique
        {
            get { return this.technique; }
        }

        /// <summary>
        /// Gets the passtable.
        /// </summary>
        /// <value>The passtable.</value>
        public Dictionary<string, SASPass> PassTable
        {
            get { return this.passTable; }
        }

        /// <summary>
        /// Name of this technique
        /// </summary>
        public string Name
        {
            get 
            {
                // Throws SASUninitializedTechniqueException until Initialize has stored a
                // technique.
                if(technique==null)
                {
                    throw new SASUninitializedTechniqueException();
                }
                return this.technique.Name; 
            }
        }

        /// <summary>
        /// Tries to initialize the <see cref="SASTechnique"/> class.
        /// </summary>
        /// <param name="sasEffect">The sas effect.</param>
        /// <param name="technique">The technique.</param>
        public bool Initialize(SASEffect sasEffect, EffectTechnique technique)
        {
            // Always returns true; whether the device can run the technique is reported through
            // Valid instead.
            this.sasEffect = sasEffect;
            this.technique = technique;
            //////////////////////
            //Validate teqnique//
            ////////////////////
            this.valid = technique.Validate();

            ///////////////////////
            //Find technique script/
            /////////////////////
            foreach (EffectAnnotation annotation in technique.Annotations)
            {
                // Case-insensitive match; if several annotations are named SCRIPT, the last one
                // wins.
                if (string.Compare(annotation.Name, "SCRIPT", true) == 0)
                {
                    this.script = new SASScript(annotation.GetValueString());
                }
            }

            //////////////////////
            //Create render passes/
            ////////////////////
            foreach (EffectPass pass in technique.Passes)
            {
                SASPass newPass = new SASPass();
                // Each pass gets this technique as owner before it is keyed by its Name.
                newPass.Initialize(this, pass);
                passTable.Add(newPass.Name, newPass);
            }

            return true;
        }

        /// <summary>
        /// Draws the geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public bool DrawMesh(ref SASScript.Context context)
        {
            bool result = true;

            if (script != null)
            {
                result = script.Execute(ref context);
            }
            else
            {
                // Passes run in technique order and a pass missing from passTable is skipped;
                // results are combined with &=, so one failing pass makes the result false while
                // later passes still draw.
                for (int p = 0, endp = technique.Passes.Count; p < endp; p++)
                {
                    EffectPass pass = technique.Passes[p];
                    SASPass sasPass = null;

                    if (passTable.TryGetValue(pass.Name, out sasPass))
                    {
                        context.sasPass = sasPass;
                        result &= context.sasPass.DrawMesh(ref context);
                    }
                }
            }
            return result;
        }

        public bool DrawScene(GraphicsDevice device)
        {
            bool result = true;

            // The context starts from EmptyContext and is filled with the render environment, this
            // effect and technique, and the device, so scripts and passes share the same state.
            SASScript.Context context = SASScript.Context.EmptyContext;
            context.sasEnvironment = Engine.Instance.RenderManager.Environment;
            context.sasEffect = this.sasEffect;
            context.sasTechnique = this;
            context.device = device;

            if (this.script != null)
            {
                result = this.script.Execute(ref context);
            }
            else
            {
                // Without a script the color and depth buffers are cleared to black and depth 1,
                // and the render group is set to Color before any pass draws.
                context.device.Clear(ClearOptions.DepthBuffer | ClearOptions.Target, Color.Black, 1f, 0);
                SASEffect.currentRenderGroup = SASEffect.RenderGroup.Color;

                for (int pass = 0, endpass = technique.Passes.Count; pass < endpass; pass++)
                {
                    EffectPass effectPass = technique.Passes[pass];
                    SASPass sasPass = null;
                    if (passTable.TryGetValue(effectPass.Name, out sasPass))
                    {
                        context.sasPass = sasPass;
                        if (context.sasPass.Script != null)
                        {
                            // Here result is overwritten per pass, so the value returned reflects
                            // the last pass found in passTable.
                            result = context.sasPass.DrawMesh(ref context);
                        }
                        else
                        {
                            result = context.sasEffect.RaiseDrawGeometry("COLOR", SASEffect.currentRenderGroup, context.device);
                        }
                    }
                }
                // The canvas is rendered after every pass, so it lands on top of the scene; this
                // call only happens on the scriptless path.
                Engine.Instance.CanvasManager.Render();
            }
            return result;
        }
    }
}
