/*
 * Drives a colour filter sprite effect from timeline curves. OnLoad loads brightness, contrast and
 * filter-level curves from the content paths held in the serialized string fields. Update
 * evaluates each curve at the given time into private floats, and uses the matching Default value
 * when a curve is null. OnLoadEffectParameters then pushes the filter type and those floats into
 * the effect, so the effect gets whatever Update last computed; before the first Update all three
 * levels are zero.
 */
using System;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace Tomahawk.Runtime.Timeline
{
    public class ColorFilterEffectTrack : SpriteEffectTrack
    {
        #region Properties
        [XmlElement("BrightnessLevel")]
        public String brightnessLevel = "";
        [XmlElement("ContrastLevel")]
        public String contrastLevel = "";
        [XmlElement("FilterLevel")]
        public String filterLevel = "";
        [XmlElement("FilterType")]
        public ColorFilterEffectTrack.FilterTypes filterType;
        [XmlElement("DefaultContrast")]
        public float defaultContrast = 1.0f;
        [XmlElement("DefaultBrightness")]
        public float defaultBrightness;
        [XmlElement("DefaultFilterLevel")]
        public float defaultFilter = 1.0f;
        #endregion
        #region Constructors
        public ColorFilterEffectTrack()
        {
        }
        public ColorFilterEffectTrack(string name)
            : base(name)
        {
        }
        #endregion
        #region Track Virtuals
        protected override string GetEffectFile()
        {
            return "Tomahawk.Content\\SpriteEffects\\ColorFilterEffect";
        }
        protected override void OnLoadEffectParameters(Effect effect)
        {
            // The enum is sent as its integer value, so reordering FilterTypes changes the value
            // the effect receives.
            effect.Parameters["Filter"].SetValue((int)filterType);
            effect.Parameters["Contrast"].SetValue(contrast);
            effect.Parameters["Brightness"].SetValue(brightness);
            effect.Parameters["FilterLevel"].SetValue(filter);
        }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            // LoadCurve's result replaces the Curve created by the field initializer, so if it
            // returns null, Update falls back to the Default value for that level.
            curveBrightness = LoadCurve(contentManager, brightnessLevel);
            curveContrast = LoadCurve(contentManager, contrastLevel);
            curveFilter = LoadCurve(contentManager, filterLevel);

            // All three curves are loaded before the base load runs, and the base result decides
            // whether loading succeeds.
            return base.OnLoad(graphics, contentManager);
        }
        /// <summary>
        /// Sorts all keys by increasing time.
        /// </summary>
        public override void SortKeys()
        {

        }
        /// <summary>
        /// Evaluates curves for updated brightness.
        /// </summary>
        public override bool Update(float time)
        {
            // Evaluate each curve. If we don't have one, we use the default.
            brightness = curveBrightness != null ? curveBrightness.Evaluate(time) : defaultBrightness;
            // For example, with no contrast curve loaded, contrast becomes 1.0 from
            // defaultContrast on every update.
            contrast = curveContrast != null ? curveContrast.Evaluate(time) : defaultContrast;
            filter = curveFilter != null ? curveFilter.Evaluate(time) : defaultFilter;

            // Returns true even when all three curves are missing and only defaults are used.
            return true;
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Available colour filters.
        /// </summary>
        public enum FilterTypes : int
        {
            /// <summary>
            /// None is 0 and the others count up from it: Grayscale is 1 and Sepia is 2.
            /// </summary>
            None = 0,
            Grayscale,
            Sepia
        }

        /// <summary>
        /// Brightness level.
        /// </summary>
        private float brightness;
        /// <summary>
        /// Contrast level.
        /// </summary>
        private float contrast;
        /// <summary>
        /// Filter level.
        /// </summary>
        private float filter;

        /// <summary>
        /// Brightness curve.
        /// </summary>
        private Curve curveBrightness = new Curve();
        /// <summary>
        /// Contrast curve.
        /// </summary>
        private Curve curveContrast = new Curve();
        /// <summary>
        /// Filter curve.
        /// </summary>
        private Curve curveFilter = new Curve();

        #endregion
    }
}
