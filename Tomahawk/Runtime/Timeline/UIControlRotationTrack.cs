using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

using Tomahawk.Runtime.Logic.UI;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// A Track of AnimationCurve for playing back a float animation
    /// </summary>
    public sealed class UIControlRotationTrack : BaseTrack
    {
        [XmlElement("Rotation")]
        public string rotation = "";

        private Curve curveRotation;

        public UIControlRotationTrack() : base() { }

        public UIControlRotationTrack(string name)
            : base(name) { }

        #region Resource Interface Implementation

        /// <summary>
        /// An empty or unloadable rotation name leaves curveRotation null, yet OnLoad still reports
        /// success.
        /// </summary>
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            // Load Curve
            curveRotation = LoadCurve(contentManager, rotation);

            return base.OnLoad(graphics, contentManager);
        }

        #endregion

        #region BaseTrack Interface Implementation

        /// <summary>
        /// One may need to rearrange the curve points if some values where added or deleted
        /// </summary>
        public override void SortKeys()
        {
        }

        /// <summary>
        /// Update method for the curve contents.
        /// </summary>
        /// <param name="time"></param>
        public override bool Update(float time)
        {
            // This track ignores the property set by Connect and writes rotation straight onto the
            // control.
            if (curveRotation == null) return false;

            // Targets that are not XUIPlaceableControl are skipped and Update returns false each
            // frame.
            XUIPlaceableControl uiControl = target as XUIPlaceableControl;

            if (uiControl != null)
            {
                // Rotation pivots on the control's own origin, read again each frame so origin
                // changes are followed.
                Vector2 origin;
                origin.X = uiControl.Position.OriginX;
                origin.Y = uiControl.Position.OriginY;

                float rotation = curveRotation.Evaluate(time);
                uiControl.SetRotation(rotation, origin);

                return true;
            }

            return false;
        }

        #endregion

    }
}
