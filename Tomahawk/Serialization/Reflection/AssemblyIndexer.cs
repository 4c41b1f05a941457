using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Tomahawk.Serialization.Reflection
{
    /// <summary>
    /// Finds types among the assemblies loaded in the process. The program's assemblies are the
    /// one holding the engine and those that reference it; only their types are searched for
    /// serializers and for the subclasses that XML documents may hold.
    /// </summary>
    public class AssemblyIndexer
    {
        private static readonly AssemblyIndexer instance = new AssemblyIndexer();

        public static AssemblyIndexer Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The program's types per assembly; null for an assembly that is not the program's.
        /// </summary>
        private readonly Dictionary<Assembly, Type[]> indexedAssemblies = new Dictionary<Assembly, Type[]>();

        private AssemblyIndexer()
        {
        }

        /// <summary>
        /// Looks the type up by its full name (nested types written with '+') among the program's
        /// types, so a name read from a received file never reaches another assembly's type.
        /// Returns null if none of the program's loaded assemblies declares it.
        /// </summary>
        public Type GetTypeFromAssemblies(string fullName)
        {
            return GetProgramTypes().FirstOrDefault(t => t.FullName == fullName);
        }

        /// <summary>
        /// Number of assemblies loaded in the process; it grows when an assembly is loaded, which
        /// tells a cache built from GetProgramTypes that it may be out of date.
        /// </summary>
        internal int LoadedAssemblyCount
        {
            get { return AppDomain.CurrentDomain.GetAssemblies().Length; }
        }

        /// <summary>
        /// All types declared by the program's loaded assemblies.
        /// </summary>
        internal List<Type> GetProgramTypes()
        {
            Assembly engine = typeof(AssemblyIndexer).Assembly;
            string engineName = engine.GetName().Name;
            List<Type> result = new List<Type>();

            lock (this.indexedAssemblies)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    if (!this.indexedAssemblies.TryGetValue(assembly, out types))
                    {
                        types = null;
                        if (assembly == engine || (!assembly.IsDynamic &&
                            assembly.GetReferencedAssemblies().Any(name => name.Name == engineName)))
                        {
                            try
                            {
                                types = assembly.GetTypes();
                            }
                            catch (ReflectionTypeLoadException e)
                            {
                                types = e.Types.Where(t => t != null).ToArray();
                            }
                        }
                        this.indexedAssemblies.Add(assembly, types);
                    }
                    if (types != null)
                        result.AddRange(types);
                }
            }
            return result;
        }
    }
}
