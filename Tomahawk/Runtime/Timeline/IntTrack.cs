/*
 * Drives an int property from a curve that LoadCurve builds from the Value text. Update rounds the
 * curve's value at the given time and passes it to SetPropertyValue.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Timeline
{
    public class IntTrack : BaseTrack
    {
        [XmlElement("Value")]
        new public string value = "";

        Curve curveValue;

        public IntTrack()
            : base()
        {
        }

        public IntTrack(string name) : base(name) { }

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
            // Without a curve nothing is set, and Update returns false.
            if (curveValue == null)
                return false;
            // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
            int value = (int)Math.Round(curveValue.Evaluate(time));

            return SetPropertyValue(value);
        }
    }
}
