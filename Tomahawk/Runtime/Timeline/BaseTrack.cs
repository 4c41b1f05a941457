using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;
using System.Reflection;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Timeline
{
    /// <summary>
    /// An abstract class defining the basic properties and methods of a track
    /// </summary>
    public abstract class BaseTrack : Resources.LoadableResource
    {
        /// <summary>
        /// Curve interpolation types
        /// </summary>
        public enum InterpolationMethod
        {
            Lerp,
            Spline
        }

        [XmlAttribute("Name")]
        public string name = "";

        [XmlAttribute("Target")]
        public string targetName = "";

        [XmlAttribute("Property")]
        public string propertyName = "";

        [XmlAttribute("Interpolation")]
        public InterpolationMethod interpolation;

        protected object target;
        protected FieldInfo fieldInfo;
        protected PropertyInfo propertyInfo;

        public BaseTrack() 
        { }

        public BaseTrack(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Abstract method to be implemented while deriving from this class to resort keys of the curve
        /// This may be helpful if programmatically changes the curves and want to make sure that keyframes are sorted correctly
        /// </summary>
        public abstract void SortKeys();

        /// <summary>
        /// Method called while updating a timeline.  Make sure your derived track implements this method correctly
        /// </summary>
        /// <param name="time">Current time in the animation track</param>
        /// <returns></returns>
        public abstract bool Update(float time);

        /// <summary>
        /// Connect this track with a target object that shall be modified durring Update
        /// </summary>
        /// <param name="target">A reference to the object</param>
        /// <returns>True if connection was successful</returns>
        public bool Connect(object target)
        {
            // Dont proceed if object is null
            if (target == null)
                return false;

            // The target is stored even when the property lookup below fails and false is
            // returned.
            Type targetType = target.GetType();
            this.target = target;

            // An empty property name means the track drives the target itself rather than a
            // member, so connecting still succeeds.
            bool propertyRequired = propertyName != "";
            if (propertyRequired)
            {
                // Get field/property info
                fieldInfo = targetType.GetField(propertyName);
                // Both lookups use the default binding, so only public instance or static members
                // are found; a name matching neither leaves both null.
                propertyInfo = targetType.GetProperty(propertyName);
            }

            // If track was initialized without a valid property to modify, retrun false
            return !propertyRequired || fieldInfo != null || propertyInfo != null;
        }

        /// <summary>
        /// Sets the target object (of type T) field/property to the new value specified by parameter value
        /// </summary>
        /// <typeparam name="T">Type of the value to change</typeparam>
        /// <param name="value">New value to asign to the target object</param>
        /// <returns></returns>
        protected bool SetPropertyValue<T>(T value)
        {
            // A field takes precedence over a property of the same name.
            if (fieldInfo != null)
            {
                // The value is boxed and must match the member type exactly, e.g. a float curve
                // value cannot be written into a double field.
                fieldInfo.SetValue(target, value);
                return true;
            }
            else if (propertyInfo != null)
            {
                propertyInfo.SetValue(target, value, null);
                return true;
            }
            // Returns false when Connect was never called or found no member.
            return false;
        }

        /// <summary>
        /// Loads a named Curve from a curve resource 
        /// </summary>
        /// <param name="contentManager">The content manager instance that searches for the curve resource</param>
        /// <param name="curve">Name of the curve</param>
        /// <returns></returns>
        protected Curve LoadCurve(ContentManager contentManager, string curve)
        {
            // If parameter curve is an empty string, then return null
            if (curve.Length == 0)
                return null;

            // Try loading the curve resource
            try
            {
                // Any load failure, including a wrong asset type, is swallowed, so a bad curve
                // name only shows up as Update returning false.
                return contentManager.Load<Curve>(curve);
            }
            // If load was unsuccessful, return null
            catch { return null; }
        }

        /// <summary>
        /// Called when the sync group containing this track changes PlayMode
        /// </summary>
        /// <param name="mode"></param>
        public virtual void OnPlayModeChanged(SyncGroup.PlayMode mode) { }

        /// <summary>
        /// Default simple on load method that only returns true.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="contentManager"></param>
        /// <returns></returns>
        protected override bool OnLoad(GraphicsDevice graphics, ContentManager contentManager)
        {
            return true;
        }
        
    }
}
