using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Tomahawk.Serialization.Reflection;
using Tomahawk.Serialization.SerialBoost.IO;

namespace Tomahawk.Serialization.SerialBoost
{
    /// <summary>
    /// Reads and writes the program's objects. XML (XmlSerializer) is the default; with
    /// UsePackages set, files may also be binary packages written by the generated
    /// BoostSerializers. Objects are always written as XML.
    /// </summary>
    public class SerialBoost
    {
        private static readonly SerialBoost instance = new SerialBoost();

        public static SerialBoost Instance
        {
            get { return instance; }
        }

        #region Members
        private bool usePackages = false;
        private Dictionary<string, BoostSerializer> serializers = null;
        private int indexedAssemblyCount = 0;
        private readonly Dictionary<Type, XmlSerializer> xmlSerializers = new Dictionary<Type, XmlSerializer>();
        private readonly object syncRoot = new object();
        #endregion

        private SerialBoost()
        {
        }

        /// <summary>
        /// When false (the default) every file is read as XML. When true, a file or stream
        /// whose first byte is 0 or 1 (the presence flag of an object field) is read as a binary
        /// package; anything else is still read as XML.
        /// </summary>
        public bool UsePackages
        {
            get { return this.usePackages; }
            set { this.usePackages = value; }
        }

        #region Public
        /// <summary>
        /// A new object of the type, made by its registered serializer if there is one.
        /// </summary>
        public object CreateInstance(Type type)
        {
            BoostSerializer serializer = this.GetSerializer(GetTypeName(type));
            if (serializer != null)
                return serializer.CreateInstance();
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Reads an object from a file. '\' in the path is taken as '/'; a relative path is looked
        /// for under the current folder, then under the program's folder, first as given, then
        /// with ".xml" added.
        /// </summary>
        public object Deserialize(Type type, string path)
        {
            using (FileStream stream = File.OpenRead(ResolvePath(path)))
            {
                return this.Deserialize(type, stream);
            }
        }

        /// <summary>
        /// Reads an object from a stream holding XML, or a binary package when UsePackages is
        /// set (see UsePackages).
        /// </summary>
        public object Deserialize(Type type, Stream stream)
        {
            if (this.usePackages && IsPackage(stream))
                return this.ReadObjectField(new EndianBinaryReader(stream));

            return this.GetXmlSerializer(type).Deserialize(stream);
        }

        /// <summary>
        /// Writes the object as an XML document (declaration, root element named after the type)
        /// into a new MemoryStream, whose position is set back to 0.
        /// </summary>
        public MemoryStream Serialize(object obj)
        {
            MemoryStream stream = new MemoryStream();
            this.GetXmlSerializer(obj.GetType()).Serialize(stream, obj);
            stream.Position = 0;
            return stream;
        }
        #endregion

        #region Binary packages
        /// <summary>
        /// The serializer key of a type: its full name with nested types joined by '.'.
        /// </summary>
        internal static string GetTypeName(Type type)
        {
            return type.FullName.Replace('+', '.');
        }

        /// <summary>
        /// The serializer registered under the type name, or null. The registry is built from the
        /// program's loaded assemblies, and built again on a miss if more have been loaded since.
        /// </summary>
        internal BoostSerializer GetSerializer(string typeName)
        {
            lock (this.syncRoot)
            {
                BoostSerializer serializer = null;
                if (this.serializers != null && this.serializers.TryGetValue(typeName, out serializer))
                    return serializer;

                int assemblyCount = AssemblyIndexer.Instance.LoadedAssemblyCount;
                if (this.serializers == null || assemblyCount != this.indexedAssemblyCount)
                {
                    this.serializers = new Dictionary<string, BoostSerializer>();
                    this.indexedAssemblyCount = assemblyCount;
                    foreach (Type type in AssemblyIndexer.Instance.GetProgramTypes())
                    {
                        if (type.Namespace == "BoostSerializers" && !type.IsAbstract &&
                            type.IsSubclassOf(typeof(BoostSerializer)))
                        {
                            BoostSerializer found = (BoostSerializer)Activator.CreateInstance(type);
                            this.serializers[found.TypeName] = found;
                        }
                    }
                    this.serializers.TryGetValue(typeName, out serializer);
                }
                return serializer;
            }
        }

        internal void WriteObjectField(EndianBinaryWriter writer, object value)
        {
            writer.Write(value != null);
            if (value != null)
            {
                string typeName = GetTypeName(value.GetType());
                writer.Write(typeName);
                this.GetRequiredSerializer(typeName).Serialize(value, writer);
            }
        }

        internal object ReadObjectField(EndianBinaryReader reader)
        {
            if (!reader.ReadBoolean())
                return null;
            return this.GetRequiredSerializer(reader.ReadString()).Deserialize(reader);
        }

        private BoostSerializer GetRequiredSerializer(string typeName)
        {
            BoostSerializer serializer = this.GetSerializer(typeName);
            if (serializer == null)
                throw new InvalidOperationException("SerialBoost: no serializer for type " + typeName);
            return serializer;
        }

        private static bool IsPackage(Stream stream)
        {
            int first = stream.ReadByte();
            stream.Seek(-1, SeekOrigin.Current);
            return first == 0 || first == 1;
        }
        #endregion

        #region XML
        private static string ResolvePath(string path)
        {
            string name = path.Replace('\\', '/');
            foreach (string folder in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                foreach (string candidate in new string[] { name, name + ".xml" })
                {
                    string fullPath = Path.Combine(folder, candidate);
                    if (File.Exists(fullPath))
                        return fullPath;
                }
            }
            throw new FileNotFoundException("SerialBoost: file not found: " + path, path);
        }

        /// <summary>
        /// One XmlSerializer per root type, made with the extra types its documents may hold.
        /// </summary>
        private XmlSerializer GetXmlSerializer(Type type)
        {
            lock (this.syncRoot)
            {
                XmlSerializer serializer;
                if (!this.xmlSerializers.TryGetValue(type, out serializer))
                {
                    Type[] extraTypes = GetExtraTypes(type);
                    try
                    {
                        serializer = new XmlSerializer(type, extraTypes);
                    }
                    catch (InvalidOperationException)
                    {
                        // A subclass that XmlSerializer cannot handle is left out, and the
                        // documents cannot hold it.
                        serializer = new XmlSerializer(type, Array.FindAll(extraTypes, IsXmlSerializable));
                    }
                    this.xmlSerializers.Add(type, serializer);
                }
                return serializer;
            }
        }

        private static bool IsXmlSerializable(Type type)
        {
            try
            {
                new XmlSerializer(type);
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>
        /// The program's concrete public subclasses of every type reachable from the root through
        /// its XML-serialized fields and properties (list and array elements included), so that a
        /// field or list typed as a base class may hold derived objects. Types that handle their own
        /// XML are not walked into. Of two subclasses with the same name only the first is taken,
        /// as XmlSerializer does not accept two types of one XML name.
        /// </summary>
        private static Type[] GetExtraTypes(Type root)
        {
            List<Type> programTypes = AssemblyIndexer.Instance.GetProgramTypes();
            HashSet<Assembly> programAssemblies = new HashSet<Assembly>();
            foreach (Type programType in programTypes)
                programAssemblies.Add(programType.Assembly);

            List<Type> extraTypes = new List<Type>();
            HashSet<string> extraNames = new HashSet<string>();
            HashSet<Type> reached = new HashSet<Type>();
            Stack<Type> pending = new Stack<Type>();
            pending.Push(root);

            while (pending.Count > 0)
            {
                Type type = pending.Pop();
                if (!reached.Add(type))
                    continue;

                if (type.IsArray)
                {
                    pending.Push(type.GetElementType());
                    continue;
                }
                if (type.IsGenericType)
                {
                    foreach (Type argument in type.GetGenericArguments())
                        pending.Push(argument);
                }
                if (!programAssemblies.Contains(type.Assembly) || type.IsEnum ||
                    typeof(IXmlSerializable).IsAssignableFrom(type))
                    continue;

                if (type.BaseType != null && type.BaseType.IsGenericType)
                    pending.Push(type.BaseType);

                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!field.IsInitOnly && !field.IsDefined(typeof(XmlIgnoreAttribute), true))
                        pending.Push(field.FieldType);
                }
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    // XmlSerializer writes properties with a public setter, and collections without one.
                    if (property.GetGetMethod() != null && property.GetIndexParameters().Length == 0 &&
                        (property.GetSetMethod() != null || (property.PropertyType != typeof(string) &&
                        typeof(System.Collections.IEnumerable).IsAssignableFrom(property.PropertyType))) &&
                        !property.IsDefined(typeof(XmlIgnoreAttribute), true))
                        pending.Push(property.PropertyType);
                }

                foreach (Type subclass in programTypes)
                {
                    if (subclass.IsSubclassOf(type) && subclass.IsVisible && !subclass.IsAbstract &&
                        !subclass.ContainsGenericParameters && subclass.GetConstructor(Type.EmptyTypes) != null &&
                        extraNames.Add(subclass.Name))
                    {
                        extraTypes.Add(subclass);
                        pending.Push(subclass);
                    }
                }
            }
            return extraTypes.ToArray();
        }
        #endregion
    }
}
