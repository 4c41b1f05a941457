/*
 * Timeline track that moves a placeable UI control to positions read from two curves loaded in
 * OnLoad.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;
using Tomahawk.Runtime.Logic.UI;

namespace Tomahawk.Runtime.Timeline
{
    public sealed class UIControlPositionTrack : BaseTrack
    {
        [XmlElement("X")]
        public string x = "";
        [XmlElement("Y")]
        public string y = "";
        Curve  curveX, curveY;


        public UIControlPositionTrack()
        {
        }

        public UIControlPositionTrack(string name)
            : base(name)
        {
        }

        #region Load/Save
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            this.curveX = LoadCurve(contentManager, this.x);
            this.curveY = LoadCurve(contentManager, this.y);
            
            return base.OnLoad(graphics, contentManager);
        }
        #endregion


        public override void SortKeys()
        {
        }

        public override bool Update(float time)
        {
            // Both curves are required. If either is missing, or the target is not an
            // XUIPlaceableControl, Update returns false and the control stays where it was.
            if ((curveX == null) || (curveY == null)) 
                return false;

            XUIPlaceableControl control = this.target as XUIPlaceableControl;
            if (control != null) {
                float x, y;
                // Both axes are sampled at the same time and applied together in one SetPosition
                // call, so the control never takes a position mixing two different times.
                x = curveX.Evaluate(time);
                y = curveY.Evaluate(time);
                control.SetPosition(x, y);
                return true;
            }
            return false;
        }
    }
}
