using System;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using Tomahawk.Runtime.Logic.UI;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// Control scaling transformation track.
    /// </summary>
    public sealed class UIControlScaleTrack : BaseTrack
    {
        #region Curve Definition
        [XmlElement("X")]
        public string x = "";
        [XmlElement("Y")]
        public string y = "";
        #endregion
        #region Constructors
        /// <summary>
        /// Empty constructor.
        /// </summary>
        public UIControlScaleTrack()
        {
        }
        /// <summary>
        /// Base constructor.
        /// </summary>
        public UIControlScaleTrack(String name) : base(name)
        {
        }
        #endregion
        #region Track Virtuals
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            curveX = LoadCurve(contentManager, x);
            curveY = LoadCurve(contentManager, y);
            // Both curves are loaded before the base load runs.
            return base.OnLoad(graphics, contentManager);
        }
        /// <summary>
        /// Sorts all keys for increasing time.
        /// </summary>
        public override void SortKeys()
        {
        }
        /// <summary>
        /// Updates control transform based on result from curves.
        /// Curves are queried based on a 0-1 ratio of max animation time.
        /// </summary>
        public override bool Update(float time)
        {
            // Make sure we have a valid curve and target
            if (curveX == null || curveY == null)
            {
                // Both curves are required. If either is missing, nothing is scaled and the track
                // reports failure.
                return false;
            }

            // Only XUIPlaceableControl targets are scaled. Any other target returns false.
            var uic = target as XUIPlaceableControl;
            if (uic != null)
            {
                // The control's origin is passed as the pivot for the scale.
                Vector2 pivot = new Vector2(uic.Position.OriginX, uic.Position.OriginY);
                Vector2 scale = new Vector2();
                // time is passed straight to both curves. No ratio conversion happens here.
                scale.X = curveX.Evaluate(time);
                scale.Y = curveY.Evaluate(time);
                uic.SetScale(scale, pivot);
                return true;
            }

            return false;
        }
        #endregion
        #region Private Members

        /// <summary>
        /// Local X coordinate curve.
        /// </summary>
        private Curve curveX;
        /// <summary>
        /// Local Y coordinate curve.
        /// </summary>
        private Curve curveY;

        #endregion
    }
}
