using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using System.Xml.Schema;
using Tomahawk.Serialization;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// Timeline track for use with a quaternion value curves.
    /// </summary>
    public class QuaternionTrack : BaseTrack
    {
        /// <summary>
        /// X value curve.
        /// </summary>
        [XmlElement("X")]
        public string x = "";
        /// <summary>
        /// Y value curve.
        /// </summary>
        [XmlElement("Y")]
        public string y = "";
        /// <summary>
        /// Z value curve.
        /// </summary>
        [XmlElement("Z")]
        public string z = "";
        /// <summary>
        /// W value curve.
        /// </summary>
        [XmlElement("W")]
        public string w = "";

        /// <summary>
        /// Internal value curve.
        /// </summary>
        Curve curveX = new Curve();
        /// <summary>
        /// Internal value curve.
        /// </summary>
        Curve curveY = new Curve();
        /// <summary>
        /// Internal value curve.
        /// </summary>
        Curve curveZ = new Curve();
        /// <summary>
        /// Internal value curve.
        /// </summary>
        Curve curveW = new Curve();

        /// <summary>
        /// Creates a QuaternionTrack instance.
        /// </summary>
        public QuaternionTrack()
            : base()
        {
        }

        /// <summary>
        /// Creates a QuaternionTrack instance.
        /// This constructor will also set the track's name to a specified name.
        /// </summary>
        /// <param name="name">Name of the track.</param>
        public QuaternionTrack(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Loads the curves for this track.
        /// </summary>
        /// <param name="graphics">Graphics device used for rendering this track.</param>
        /// <param name="contentManager">Content manager for effects.</param>
        /// <returns>Returns true if curves are loaded without errors.</returns>
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            // All four component curves load before base.OnLoad, and OnLoad reports whatever
            // base.OnLoad returns. An empty name string is passed to LoadCurve unchanged.
            curveX = LoadCurve(contentManager, x);
            curveY = LoadCurve(contentManager, y);
            curveZ = LoadCurve(contentManager, z);
            curveW = LoadCurve(contentManager, w);
            return base.OnLoad(graphics, contentManager);
        }

        /// <summary>
        /// Does nothing for this track type.
        /// </summary>
        public override void SortKeys()
        {
        }

        /// <summary>
        /// Updates the value of target property.
        /// </summary>
        /// <param name="time">Current time in curves.</param>
        /// <returns>Returns true if updated successfully.</returns>
        public override bool Update(float time)
        {
            // If loading left any curve null, every Update fails and the target property is never
            // touched.
            if (curveX == null || curveY == null || curveZ == null || curveW == null)
            {
                return false;
            }

            // Each component comes from its own curve and the result is never normalized. For
            // example, halfway between keys 0,0,0,1 and 0,0,1,0, Z = 0.5 and W = 0.5 give a length
            // of about 0.707 instead of 1.
            Quaternion quat = new Quaternion();
            quat.X = curveX.Evaluate(time);
            quat.Y = curveY.Evaluate(time);
            quat.Z = curveZ.Evaluate(time);
            quat.W = curveW.Evaluate(time);
            // The result of this call is whatever SetPropertyValue reports.
            return SetPropertyValue(quat);
        }
    }
}
