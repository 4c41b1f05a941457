// Stand-in of the XNA 3.1 API (Microsoft.Xna.Framework.Content.ContentManager).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Loads assets from "&lt;RootDirectory&gt;/&lt;asset name&gt;.xnb" (relative to the program's folder) and
    /// keeps each one until Unload. A file is read by the program's ContentTypeReader for the asset
    /// type (an effect or a model by the stand-in's own EffectReader or ModelReader); a Curve file holds
    /// the curve as XML; the framework's other asset types (textures, fonts, videos...) come back as
    /// blank objects.
    /// </summary>
    public class ContentManager : IDisposable
    {
        private static Dictionary<Type, Type> readerTypes = new Dictionary<Type, Type>();

        private string rootDirectory = string.Empty;
        private Dictionary<string, object> loadedAssets = new Dictionary<string, object>();
        private List<IDisposable> disposableAssets = new List<IDisposable>();

        public ContentManager(IServiceProvider serviceProvider)
            : this(serviceProvider, string.Empty)
        {
        }

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            if (serviceProvider == null)
                throw new ArgumentNullException("serviceProvider");
            if (rootDirectory == null)
                throw new ArgumentNullException("rootDirectory");
            this.rootDirectory = rootDirectory;
        }

        /// <summary>
        /// The asset of that name, read on the first call and kept for the later ones.
        /// </summary>
        public virtual T Load<T>(string assetName)
        {
            if (string.IsNullOrEmpty(assetName))
                throw new ArgumentNullException("assetName");

            string key = assetName.Replace('\\', '/');
            object asset;
            if (this.loadedAssets.TryGetValue(key, out asset))
            {
                if (!(asset is T))
                    throw new ContentLoadException("Error loading \"" + assetName + "\". The asset was loaded as "
                        + asset.GetType() + ", not " + typeof(T) + ".");
                return (T)asset;
            }

            T result = this.ReadAsset<T>(assetName, null);
            this.loadedAssets.Add(key, result);
            return result;
        }

        /// <summary>
        /// Reads an asset file; a disposable asset goes to recordDisposableObject (to this manager's
        /// own list, for Unload, when that is null).
        /// </summary>
        protected T ReadAsset<T>(string assetName, Action<IDisposable> recordDisposableObject)
        {
            return (T)this.ReadAsset(assetName, typeof(T), recordDisposableObject);
        }

        /// <summary>
        /// ReadAsset for a type known at run time (a model's tag).
        /// </summary>
        internal object ReadAsset(string assetName, Type assetType, Action<IDisposable> recordDisposableObject)
        {
            if (string.IsNullOrEmpty(assetName))
                throw new ArgumentNullException("assetName");

            string path = Path.Combine(this.rootDirectory, assetName + ".xnb").Replace('\\', '/');
            if (!Path.IsPathRooted(path))
                path = Path.Combine(AppContext.BaseDirectory, path);
            if (!File.Exists(path))
                throw new ContentLoadException("Error loading \"" + assetName + "\". File not found.");

            object asset;
            using (FileStream stream = File.OpenRead(path))
            {
                Type readerType = (assetType == typeof(Curve)) ? null : FindReaderType(assetType);
                if (assetType == typeof(Curve))
                {
                    asset = new XmlSerializer(typeof(Curve)).Deserialize(stream);
                }
                else if (readerType != null)
                {
                    ContentTypeReader reader = (ContentTypeReader)Activator.CreateInstance(readerType, true);
                    using (ContentReader input = new ContentReader(stream, this))
                    {
                        asset = reader.ReadObject(input, null);
                    }
                }
                else if (assetType.Assembly == typeof(ContentManager).Assembly)
                {
                    asset = Activator.CreateInstance(assetType, true);
                }
                else
                {
                    throw new ContentLoadException("Error loading \"" + assetName + "\". Cannot find a ContentTypeReader for "
                        + assetType + ".");
                }
            }

            IDisposable disposable = asset as IDisposable;
            if (disposable != null)
            {
                if (recordDisposableObject != null)
                    recordDisposableObject(disposable);
                else
                    this.disposableAssets.Add(disposable);
            }
            return asset;
        }

        /// <summary>
        /// Disposes the disposable assets read by this manager and forgets all loaded assets.
        /// </summary>
        public virtual void Unload()
        {
            foreach (IDisposable disposable in this.disposableAssets)
                disposable.Dispose();
            this.disposableAssets.Clear();
            this.loadedAssets.Clear();
        }

        public void Dispose()
        {
            this.Unload();
        }

        /// <summary>
        /// The program's non-abstract ContentTypeReader&lt;T&gt; for exactly this asset type, or null.
        /// </summary>
        private static Type FindReaderType(Type assetType)
        {
            lock (readerTypes)
            {
                Type found;
                if (readerTypes.TryGetValue(assetType, out found))
                    return found;

                Type wanted = typeof(ContentTypeReader<>).MakeGenericType(assetType);
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly.IsDynamic)
                        continue;
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    foreach (Type type in types)
                    {
                        if (type != null && !type.IsAbstract && wanted.IsAssignableFrom(type))
                        {
                            found = type;
                            break;
                        }
                    }
                    if (found != null)
                        break;
                }
                readerTypes[assetType] = found;
                return found;
            }
        }
    }
}
