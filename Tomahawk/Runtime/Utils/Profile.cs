namespace Tomahawk.Runtime.Utils
{
    /// <summary>
    /// A named profiling section that engine parts keep in static fields. Nothing is measured
    /// yet, so a section keeps no state and Get needs no table of sections.
    /// </summary>
    public class Profile
    {
        private Profile()
        {
        }

        public static Profile Get(string section)
        {
            return new Profile();
        }
    }
}
