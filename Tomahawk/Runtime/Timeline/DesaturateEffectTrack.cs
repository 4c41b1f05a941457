using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// Drives the saturation level of the desaturate sprite effect from one curve; 1 keeps the
    /// colours, 0 turns them grey.
    /// </summary>
    public class DesaturateEffectTrack : SpriteEffectTrack
    {
        [XmlElement("Saturation")]
        public string saturation = "";

        /// <summary>
        /// Full colour until a curve says otherwise.
        /// </summary>
        private float saturationLevel = 1.0f;

        private Curve curveSaturation;

        protected override string GetEffectFile()
        {
            return "Tomahawk.Content\\SpriteEffects\\DesaturateEffect";
        }

        protected override void OnLoadEffectParameters(Effect effect)
        {
            effect.Parameters["Saturation"].SetValue(saturationLevel);
        }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            curveSaturation = LoadCurve(contentManager, saturation);

            return base.OnLoad(graphics, contentManager);
        }

        public override void SortKeys()
        {
        }

        public override bool Update(float time)
        {
            if (curveSaturation == null)
                return false;

            saturationLevel = curveSaturation.Evaluate(time);
            return true;
        }
    }
}
