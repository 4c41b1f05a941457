/*
 * Drives a bool property from a curve that LoadCurve builds from the Value text. Update evaluates
 * the curve at the given time and hands the result to SetPropertyValue.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Timeline
{
    public class BoolTrack : BaseTrack
    {
        [XmlElement("Value")]
        new public string value = "";

        Curve curveValue;

        public BoolTrack() : base()
        {
        }

        public BoolTrack(string name) : base(name) { }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            
            curveValue = LoadCurve(contentManager, value);

            return base.OnLoad(graphics, contentManager);
        }

        public override void SortKeys()
        {
        }

        public override bool Update(float time)
        {
            // No curve, for example if loading has not happened, means nothing is set and Update
            // returns false.
            if (curveValue == null)

                    return false;

            bool value;
            // Only the magnitude is tested: -0.7 gives true, and 0.3 or -0.3 give false.
            if (Math.Abs(curveValue.Evaluate(time)) < 0.5)
                value = false;
            else
                value = true;

            
            return SetPropertyValue(value);
        }
    }
}
