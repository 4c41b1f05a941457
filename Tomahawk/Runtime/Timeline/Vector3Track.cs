/*
 * Drives a Vector3 property from three curves, one for each component, built by LoadCurve from the
 * X, Y and Z text. Update evaluates all three at the same time and passes the vector to
 * SetPropertyValue.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Timeline
{
    public class Vector3Track : BaseTrack
    {
        [XmlElement("X")]
        public string x = "";
        [XmlElement("Y")]
        public string y = "";
        [XmlElement("Z")]
        public string z = "";

        /// <summary>
        /// OnLoad replaces these initial empty curves with the loaded ones.
        /// </summary>
        Curve curveX = new Curve();
        Curve curveY = new Curve();
        Curve curveZ = new Curve();

        public Vector3Track()
            : base()
        {
        }

        public Vector3Track(string name) : base(name) { }

        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            curveX = LoadCurve(contentManager, x);
            curveY = LoadCurve(contentManager, y);
            curveZ = LoadCurve(contentManager, z);

            return base.OnLoad(graphics, contentManager);
        }

        public override void SortKeys()
        {
           
        }

        public override bool Update(float time)
        {
            // If any one of the three curves is missing, nothing is set and Update returns false.
            if (curveX == null || curveY == null || curveZ == null)
                return false;
            Vector3 vec3 = new Vector3();
            vec3.X = curveX.Evaluate(time);
            vec3.Y = curveY.Evaluate(time);
            vec3.Z = curveZ.Evaluate(time);

            return SetPropertyValue(vec3);
        }
    }
}
