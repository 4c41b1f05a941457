using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// A Track of AnimationCurve for playing back a float animation
    /// </summary>
    public class FloatTrack : BaseTrack
    {
        [XmlElement("Value")]
        public string value = "";

        private Curve curveValue;

        public FloatTrack() : base() { }

        public FloatTrack(string name)
            : base(name) { }

        #region Resource Interface Implementation

        /// <summary>
        /// As in the rotation track, a missing curve does not fail the load; only Update reports
        /// false.
        /// </summary>
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            // Load Curve
            curveValue = LoadCurve(contentManager, value);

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
            if (curveValue == null) return false;

            // Evaluate extrapolates outside the key range according to the curve's pre- and
            // post-loop settings.
            float pValue = curveValue.Evaluate(time);

            // The float is written through reflection, so the target member must be of type float.
            return SetPropertyValue(pValue);
        }

        #endregion

    }
}
