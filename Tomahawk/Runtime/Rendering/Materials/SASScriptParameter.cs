/*
 * Reads an effect's script parameter during initialization. The parameter's float value becomes a
 * version number, and its annotations supply the script text and its class, order and output kind.
 * Execute runs that script against the engine's current render environment and a given effect.
 * Initialize must run before Execute, because only Initialize builds the script.
 */
namespace Tomahawk.Runtime.Rendering.Materials
{
    using Microsoft.Xna.Framework.Graphics;

    public class SASScriptParameter : SASParameter
    {
        /// <summary>
        /// Stays null when there is no SCRIPT annotation; Execute then does nothing and reports
        /// success.
        /// </summary>
        protected SASScript script;
        /// <summary>
        /// Copied from the cached float value. For a parameter whose type is not float, base
        /// Initialize seeds no float, so this reads the default zero.
        /// </summary>
        protected float scriptVersion;
        protected SASScriptParameter.ScriptClassType scriptClass;
        protected SASScriptParameter.ScriptOrderType scriptOrder;
        protected SASScriptParameter.ScriptOutputType scriptOutput;

        public float ScriptVersion
        {
            get { return this.scriptVersion; }
        }

        public SASScriptParameter.ScriptClassType ScriptClass
        {
            get { return this.scriptClass; }
        }

        public SASScriptParameter.ScriptOrderType ScriptOrder
        {
            get { return this.scriptOrder; }
        }

        public SASScriptParameter.ScriptOutputType ScriptOutput
        {
            get { return this.scriptOutput; }
        }

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);

            // Must come after base.Initialize, which is what seeds the cached float read here.
            this.GetFloatValue(out scriptVersion);

            // Annotation names and their values are matched ignoring case, and unrecognised names
            // are skipped. An unrecognised value leaves its setting as it was, which is the enum's
            // first member (Object, Standard, Color) unless an earlier annotation set it. A later
            // annotation with the same name overrides an earlier one.
            foreach (EffectAnnotation annotation in parameter.Annotations)
            {
                string name = annotation.Name;
                string value = annotation.GetValueString();

                if (string.Compare(name, "SCRIPT", true) == 0)
                {
                    // A repeated SCRIPT annotation replaces the script built from the previous
                    // one.
                    script = new SASScript(value);
                }
                else if (string.Compare(name, "SCRIPTCLASS", true) == 0)
                {
                    if (string.Compare(value, "OBJECT", true) == 0)
                    {
                        scriptClass = SASScriptParameter.ScriptClassType.Object;
                    }
                    else if (string.Compare(value, "SCENE", true) == 0)
                    {
                        scriptClass = SASScriptParameter.ScriptClassType.Scene;
                    }
                    else if (string.Compare(value, "OBJECTORSCENE", true) == 0)
                    {
                        scriptClass = SASScriptParameter.ScriptClassType.ObjectOrScene;
                    }
                }
                else if (string.Compare(name, "SCRIPTORDER", true) == 0)
                {
                    if (string.Compare(value, "STANDARD", true) == 0)
                    {
                        scriptOrder = SASScriptParameter.ScriptOrderType.Standard;
                    }
                    else if (string.Compare(value, "PREPROCESS", true) == 0)
                    {
                        scriptOrder = SASScriptParameter.ScriptOrderType.Preprocess;
                    }
                    else if (string.Compare(value, "POSTPROCESS", true) == 0)
                    {
                        scriptOrder = SASScriptParameter.ScriptOrderType.Postprocess;
                    }
                }
                else if (string.Compare(name, "SCRIPTOUTPUT", true) == 0)
                {
                    if (string.Compare(value, "COLOR", true) == 0)
                    {
                        scriptOutput = SASScriptParameter.ScriptOutputType.Color;
                    }
                    else if (string.Compare(value, "DEPTH", true) == 0)
                    {
                        scriptOutput = SASScriptParameter.ScriptOutputType.Depth;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Starts from an empty context and fills in only the environment and the effect. It
        /// returns the script's own result, or true when there is no script.
        /// </summary>
        public bool Execute(SASEffect sasEffect)
        {
            if (script != null)
            {
                SASScript.Context context = SASScript.Context.EmptyContext;
                context.sasEnvironment = Engine.Instance.RenderManager.Environment;
                context.sasEffect = sasEffect;
                return script.Execute(ref context);
            }
            return true;
        }

        public enum ScriptClassType
        {
            Object,
            Scene, 
            ObjectOrScene
        }

        public enum ScriptOrderType
        {
            Standard, 
            Preprocess, 
            Postprocess
        }

        public enum ScriptOutputType
        {
            Color, 
            Depth
        }
    }
}
