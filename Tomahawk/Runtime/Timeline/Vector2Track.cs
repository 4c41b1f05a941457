using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// Animates a Vector2 property from two curves, one per component, each loaded from the asset
    /// named in X or Y.
    /// </summary>
    public class Vector2Track : BaseTrack
    {
        [XmlElement("X")]
        public string x = "";
        [XmlElement("Y")]
        public string y = "";

        Curve curveX;
        Curve curveY;

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            curveX = LoadCurve(contentManager, x);
            curveY = LoadCurve(contentManager, y);

            return base.OnLoad(graphics, contentManager);
        }

        public override void SortKeys()
        {
        }

        public override bool Update(float time)
        {
            // If either curve is missing, nothing is set and Update returns false.
            if (curveX == null || curveY == null)
                return false;
            Vector2 vec2 = new Vector2();
            vec2.X = curveX.Evaluate(time);
            vec2.Y = curveY.Evaluate(time);

            return SetPropertyValue(vec2);
        }
    }
}
