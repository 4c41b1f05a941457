using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;

namespace Tomahawk.Runtime.Rendering.Materials
{
    /// <summary>
    /// Represents a shader pass.
    /// </summary>
    public sealed class SASPass
    {
        /// <summary>
        /// Gets the script of the pass.
        /// </summary>
        public SASScript Script { get { return script; } }

        /// <summary>
        /// Gets the technique using this pass.
        /// </summary>
        public SASTechnique Technique { get { return sasTechnique; } }

        /// <summary>
        /// Gets the HLSL pass.
        /// </summary>
        public EffectPass Pass { get { return pass; } }

        /// <summary>
        /// Gets the name of the pass.
        /// </summary>
        public string Name
        {
            get
            {
                // Name is only valid after Initialize has set the pass.
                if (pass == null)
                    throw new SASUninitializedTechniqueException();
                return pass.Name;
            }
        }

        public bool Initialize(SASTechnique sasTechnique, EffectPass pass)
        {
            this.pass = pass;
            this.sasTechnique = sasTechnique;

            // Annotation names are matched case-insensitively; if several match, the last one
            // wins, and with none the script stays null.
            foreach (EffectAnnotation annotation in pass.Annotations)
            {
                    if (string.Compare(annotation.Name, "SCRIPT", true) == 0)
                        script = new SASScript(annotation.GetValueString());
            }

            return true;
        }

        /// <summary>
        /// Draws the mesh using the pre-set HLSL fx and SAS script.
        /// </summary>
        /// <param name="context">The context for the rendering.</param>
        public bool DrawMesh(ref SASScript.Context context)
        {
            bool success = true;

            // With a script, drawing is left entirely to it; otherwise the pass draws the
            // primitives itself.
            if (script != null)
            {
                // Run script to render
                success = script.Execute(ref context);
            }
            else
            {
                // Use SAS defaults rendering
                EffectPass pass = context.sasPass.Pass;
                // The pass comes from the context rather than this object, so the caller must set
                // context.sasPass.
                GraphicsDevice device = context.device;
                // Begin and End must wrap the draw call for the pass state to apply.
                pass.Begin();
                if (context.indexedVertices)
                {
                    // Indexed drawing always starts at vertex index 0 and covers numVertices
                    // vertices from baseVertex.
                    device.DrawIndexedPrimitives(context.primitiveType,
                                                 context.baseVertex, 0, context.numVertices,
                                                 context.startIndex, context.primitiveCount);
                }
                else
                {
                    device.DrawPrimitives(context.primitiveType,
                                         context.baseVertex, context.primitiveCount);
                }
                pass.End();
            }

            return success;
        }

        #region	FIELDS

        private SASScript		script;
        private SASTechnique	sasTechnique;
        private EffectPass		pass;

        #endregion
    }
}
