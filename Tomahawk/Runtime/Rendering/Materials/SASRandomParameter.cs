using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
	#region SASRandomParameter Class

    /// <summary>
    /// Summary description for RandomParameter.
    /// 
    /// Random semantic tied to an 4-vector float parameter. Random values used to
    /// generate particle properties
    /// </summary>

    public class SASRandomParameter : SASParameter
    {
        public SASRandomParameter() { }

        protected System.Random random = new System.Random();

        public override bool Initialize(EffectParameter parameter)
        {
            base.Initialize(parameter);
            // Refreshed per object rather than per frame so each drawn object gets fresh values.
            updateMode = UpdateType.UpdatePerObject;
            return true;
        }

        public override bool Update(SASRenderEnvironment environment)
        {
            Vector4 value = Vector4.Zero;

            // Each component is an independent draw in [0, 1) from the instance's own generator,
            // so two parameters created in the same instant may share a seed and yield the same
            // sequence.
            value.X = (float)random.NextDouble();
            value.Y = (float)random.NextDouble();
            value.Z = (float)random.NextDouble();
            value.W = (float)random.NextDouble();

            SetVector4Value(ref value);

            return true;
        }
    }

	#endregion
}
