/*
 * Timeline track that fades a placeable UI control by setting its Alpha from a curve loaded in
 * OnLoad.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Xml.Serialization;
using Tomahawk.Runtime.Logic.UI;

namespace Tomahawk.Runtime.Timeline
{
    public sealed class UIControlAlphaTrack : BaseTrack
    {
        [XmlElement("Alpha")]
        public string alpha = "";
        Curve curveAlpha;


        public UIControlAlphaTrack()
        {
        }

        public UIControlAlphaTrack(string name)
            : base(name)
        {
        }

        #region Load/Save
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            this.curveAlpha = LoadCurve(contentManager, this.alpha);
            
            return base.OnLoad(graphics, contentManager);
        }
        #endregion


        public override void SortKeys()
        {
        }

        public override bool Update(float time)
        {
            // Returns false without touching the target when the curve is missing or the target is
            // not an XUIPlaceableControl.
            if (curveAlpha == null) 
                return false;

            XUIPlaceableControl control = this.target as XUIPlaceableControl;
            if (control != null) {
                byte a;
                // Curve values are taken as 0..1 and scaled to a byte: 0.5 gives 127.5, which
                // Math.Round sends to the even 128.
                a = (byte)Math.Round((float)(255 * curveAlpha.Evaluate(time)));
                control.Alpha = a;
                return true;
            }
            return false;
        }
    }
}
