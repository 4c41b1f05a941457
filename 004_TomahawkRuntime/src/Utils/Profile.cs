using System.Collections.Generic;

namespace Tomahawk.Runtime.Utils
{
    /// <summary>
    /// A named profiling section. Get hands out one shared instance per name, so engine parts
    /// can keep theirs in static fields.
    /// </summary>
    public class Profile
    {
        private static Dictionary<string, Profile> sections = new Dictionary<string, Profile>();

        private Profile()
        {
        }

        public static Profile Get(string section)
        {
            lock (sections)
            {
                Profile profile;
                if (!sections.TryGetValue(section, out profile))
                {
                    profile = new Profile();
                    sections.Add(section, profile);
                }
                return profile;
            }
        }
    }
}
