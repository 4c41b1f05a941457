using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

using Tomahawk.Runtime.Logic.UI;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// Turns an XUIPlaceableControl around its own origin by the angle (radians) of one curve.
    /// Same job as UIControlRotationTrack, under the element name Angle.
    /// </summary>
    public sealed class UIControlRotateTrack : BaseTrack
    {
        [XmlElement("Angle")]
        public string angle = "";

        private Curve curveAngle;

        public UIControlRotateTrack() : base() { }

        public UIControlRotateTrack(string name)
            : base(name) { }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            curveAngle = LoadCurve(contentManager, angle);

            return base.OnLoad(graphics, contentManager);
        }

        public override void SortKeys()
        {
        }

        public override bool Update(float time)
        {
            if (curveAngle == null) return false;

            XUIPlaceableControl uiControl = target as XUIPlaceableControl;

            if (uiControl != null)
            {
                Vector2 origin;
                origin.X = uiControl.Position.OriginX;
                origin.Y = uiControl.Position.OriginY;

                uiControl.SetRotation(curveAngle.Evaluate(time), origin);

                return true;
            }

            return false;
        }
    }
}
