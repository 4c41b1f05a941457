using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using System.Xml.Schema;
using Tomahawk.Runtime;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// Uses an effect file which displaces background by using a texture.
    /// Displacements are defined using curved tracks.
    /// </summary>
    public class RefractionEffectTrack : SpriteEffectTrack
    {
        /// <summary>
        /// Contains the displacement curve for the x scrolling value of this track.
        /// </summary>
        [XmlElement("DisplacementX")]
        public string displacementX = "";
        /// <summary>
        /// Contains the displacement curve for the y scrolling value of this track.
        /// </summary>
        [XmlElement("DisplacementY")]
        public string displacementY = "";
        /// <summary>
        /// Internal
        /// </summary>
        Vector2 displacement = Vector2.Zero;
        /// <summary>
        /// Internal
        /// </summary>
        Curve curveDisplacementX = new Curve();
        /// <summary>
        /// Internal
        /// </summary>
        Curve curveDisplacementY = new Curve();

        /// <summary>
        /// Creates a RefractionEffectTrack instance.
        /// </summary>
        public RefractionEffectTrack()
            : base()
        {

        }

        /// <summary>
        /// Creates a RefractionEffectTrack instance.
        /// This constructor will also set the track's name to a specified name.
        /// </summary>
        /// <param name="name"></param>
        public RefractionEffectTrack(string name)
            : base(name)
        {

        }

        /// <summary>
        /// Path to the compiled effect file.
        /// </summary>
        /// <returns>Returns the path to the effect file.</returns>
        protected override string GetEffectFile()
        {
            // A content path without an extension, relative to the content root, in the form
            // ContentManager.Load expects.
            return "Tomahawk.Content\\SpriteEffects\\RefractionEffect";
        }

        /// <summary>
        /// Load effect parameters.
        /// </summary>
        /// <param name="effect">The effect file to load parameters into.</param>
        protected override void OnLoadEffectParameters(Effect effect)
        {
            // The name must match a parameter declared in the RefractionEffect shader. Only the
            // stored displacement is sent, and Update never calls this, so a new value reaches the
            // effect only when the base class next loads the parameters.
            effect.Parameters["DisplacementScroll"].SetValue(displacement);
        }

        /// <summary>
        /// Loading the track's contents.
        /// </summary>
        /// <param name="graphics">Graphics device used to render the track.</param>
        /// <param name="contentManager">Content manager for effect loading.</param>
        /// <returns></returns>
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            // Both displacement curves load before base.OnLoad, and OnLoad returns whatever
            // base.OnLoad reports.
            curveDisplacementX = LoadCurve(contentManager, displacementX);
            curveDisplacementY = LoadCurve(contentManager, displacementY);
            return base.OnLoad(graphics, contentManager);
        }

        /// <summary>
        /// Sorts the track's objects.
        /// This method does nothing for this track.
        /// </summary>
        public override void SortKeys()
        {

        }

        /// <summary>
        /// Updates the track.
        /// </summary>
        /// <param name="time">Current time in the track's/animation's time line.</param>
        /// <returns>Returns true if update is successful.</returns>
        public override bool Update(float time)
        {
            // If either curve failed to load, displacement keeps its last value and Update reports
            // false.
            if (curveDisplacementX == null || curveDisplacementY == null)
            {
                return false;
            }

            // Outside its first and last keys, a Curve follows its PreLoop and PostLoop settings.
            displacement.X = curveDisplacementX.Evaluate(time);
            displacement.Y = curveDisplacementY.Evaluate(time);

            // Always true once both curves exist. The effect parameter itself is not written here.
            return true;
        }
    }
}
