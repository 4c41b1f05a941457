/*
 * Wraps an XNA curve asset as a loadable resource: the constructor stores the asset name and
 * OnLoad loads it, so XnaCurve stays null until loading runs. The full type name is needed because
 * this class is also called Curve.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Resources.Generic
{
    public class Curve : LoadableResource
    {
        private string asset;

        public Microsoft.Xna.Framework.Curve XnaCurve { get; private set; }

        public Curve(string curveAsset)
        {
            asset = curveAsset;
        }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            this.XnaCurve = contentManager.Load<Microsoft.Xna.Framework.Curve>(asset);
            return true;
        }
    }
}
