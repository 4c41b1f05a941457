using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Logic.UI;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// Tints an XUIVideo target from four curves (red, green, blue, alpha) whose values are meant
    /// to lie between 0 and 1.
    /// </summary>
    public sealed class UIControlColorTrack : BaseTrack
    {
        [XmlElement("R")]
        public string r = "";
        [XmlElement("G")]
        public string g = "";
        [XmlElement("B")]
        public string b = "";
        [XmlElement("A")]
        public string a = "";

        Curve curveR;
        Curve curveG;
        Curve curveB;
        Curve curveA;

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            curveR = LoadCurve(contentManager, r);
            curveG = LoadCurve(contentManager, g);
            curveB = LoadCurve(contentManager, b);
            curveA = LoadCurve(contentManager, a);

            return base.OnLoad(graphics, contentManager);
        }

        public override void SortKeys()
        {
        }

        public override bool Update(float time)
        {
            // All four curves are required; without them the colour is left unchanged.
            if (curveR == null || curveG == null || curveB == null || curveA == null)
                return false;

            XUIVideo control = this.target as XUIVideo;
            if (control != null)
            {
                // As in UIControlAlphaTrack, 0.5 gives 128 and values are not clamped.
                XStyleManager.FontColor color = new XStyleManager.FontColor();
                color.R = (byte)Math.Round((float)(255 * curveR.Evaluate(time)));
                color.G = (byte)Math.Round((float)(255 * curveG.Evaluate(time)));
                color.B = (byte)Math.Round((float)(255 * curveB.Evaluate(time)));
                color.A = (byte)Math.Round((float)(255 * curveA.Evaluate(time)));
                control.SetColor(ref color);
                return true;
            }
            return false;
        }
    }
}
