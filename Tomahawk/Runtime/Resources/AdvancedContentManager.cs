using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Console;
using Tomahawk.Resources.Audio;
using Tomahawk.Resources.Materials;

namespace Tomahawk.Runtime.Resources
{
  /// <summary>
  /// The AdvancedContentManager is an extended Contentmanager which features shared content
  /// and allows for async preloading of content.
  /// </summary>
  public class AdvancedContentManager : ContentManager
  {
    public enum AssetType
    {
      Texture,
      Model,
      MaterialCollection,
      Effect,
      AudioBank
    };

    #region Nested type: SharedAsset
    /// <summary>
    /// One entry per asset name, shared by all content managers; refCount counts how many managers
    /// currently hold it.
    /// </summary>
    internal class SharedAsset
    {
      internal Object asset = null;
      /// <summary>
      /// Disposables recorded while the asset was read; they are disposed when the last holder
      /// releases the asset.
      /// </summary>
      internal List<IDisposable> disposables = new List<IDisposable>();
      internal int refCount = 0;
    }
    #endregion

    #region Nested type: ContentStats
    public class ContentStats
    {
      private Type type;
      private int totalAssets;
      private float totalLoadingTime;
      public int totalLoadingCalls;

      public Type Type
      {
        get
        {
          return this.type;
        }
      }

      public int TotalAssets
      {
        get
        {
          // Returns the count of all shared assets across every type, not only those of this stats
          // type.
          return sharedAssets.Count;
        }
      }

      public float TotalLoadingTime
      {
        get
        {
          return this.totalLoadingTime;
        }
      }

      public int TotalLoadingCalls
      {
        get
        {
          return this.totalLoadingCalls;
        }
      }

      internal ContentStats(Type type)
      {
        this.type = type;
      }

      internal void OnAssetLoaded(string assetName, float loadingTime)
      {
        // Counts every Load call, including those answered from an already loaded asset, so calls
        // can exceed distinct assets.
        this.totalLoadingCalls++;
        this.totalLoadingTime += loadingTime;
      }

      internal void Reset()
      {
        this.totalLoadingCalls = 0;
        this.totalLoadingTime = 0;
      }
    }
    #endregion

    #region Nested type: PendingAsset
    internal class PendingAsset
    {
      internal AssetType assetType;
      internal string assetName;
    }
    #endregion

    /// <summary>
    /// Maximum available resource pools
    /// </summary>
    public const Int32 MaxResourcePools = 32;

    /// <summary>
    /// Static and case-insensitive, so every manager shares one asset per name regardless of case;
    /// this dictionary is also the lock for shared state.
    /// </summary>
    private static Dictionary<String, SharedAsset> sharedAssets =
        new Dictionary<String, SharedAsset>(
            StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Assets this manager holds a reference on; each entry accounts for exactly one refCount on
    /// the shared entry.
    /// </summary>
    private Dictionary<String, SharedAsset> loadedAssets =
        new Dictionary<String, SharedAsset>(
            StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Set only while ReadAsset runs inside the sharedAssets lock, so RecordDisposableAsset knows
    /// which asset owns each disposable.
    /// </summary>
    private SharedAsset currentSharedAsset;

    private Queue<PendingAsset> pendingAssets =
      new Queue<PendingAsset>();

    private static Stopwatch timer = new Stopwatch();
    private static Dictionary<Type, ContentStats> statsTable = new Dictionary<Type, ContentStats>();

    /// <summary>
    /// Wether we should normalize all paths used to ensure that there's no duplicate of a
    /// resource loaded under two names. If this is turned off, you must be sure that all
    /// paths you specify in your code are in the exactly same form, otherwise double entries
    /// with the same content but with different names may happen.
    /// </summary>
    static public bool NormalizePaths { get; set; }

    /// <summary>
    /// Whether we should measure content load times. Default is false.
    /// </summary>
    static public bool StatsEnabled { get; set; }

    /// <summary>
    /// Whether to use asynchronous preloading of assets. Default is true.
    /// </summary>
    static public bool PreloadEnabled { get; set; }

    /// <summary>
    /// Holds the managers unique id used as index to the pool.
    /// </summary>
    private int poolId;

    /// <summary>
    /// The cm's unique id used to identify the pool .
    /// </summary>
    public int PoolId
    {
      get
      {
        return this.poolId;
      }
    }

    /// <summary>
    /// Initializes static members.
    /// </summary>
    static AdvancedContentManager()
    {
      NormalizePaths = true;
      StatsEnabled = false;
      PreloadEnabled = true;

      timer.Start();
    }

    public static ContentStats GetStats(Type type)
    {
      ContentStats stats = null;
      statsTable.TryGetValue(type, out stats);

      return stats;
    }

    public static void ResetStats()
    {
      foreach (KeyValuePair<Type, ContentStats> pair in statsTable)
      {
        pair.Value.Reset();
      }
    }

    /// <summary>
    /// Dumps a list of all content currently in memory.
    /// </summary>
    public static void DumpLoadedResources(Type type)
    {
      if (ConsoleComponent.Instance == null) return;
      ConsoleComponent.WriteLine("---------------------------------------", Color.Cyan);
      ConsoleComponent.WriteLine("Loaded resources", Color.Cyan);
      ConsoleComponent.WriteLine("---------------------------------------", Color.Cyan);
      lock (sharedAssets)
      {
        foreach (KeyValuePair<String, SharedAsset> reference in sharedAssets)
        {
          // Throws if an entry exists without a loaded asset, which can happen when a read failed
          // after the entry was added.
          Type assetType = reference.Value.asset.GetType();
          if ((type == null) || (assetType == type) || (assetType.IsSubclassOf(type) == true))
            ConsoleComponent.WriteLine("References: " + reference.Value.refCount +
                "  Resource: " + reference.Key +
                "  Disposables: " + reference.Value.disposables.Count, Color.Cyan);
        }
      }

      ConsoleComponent.WriteLine("Total resources loaded: " + sharedAssets.Count, Color.Cyan);
      ConsoleComponent.WriteLine("", Color.Cyan);
    }

    public static void DumpStats()
    {
      if ((StatsEnabled == false) || (ConsoleComponent.Instance == null))
        return;

      ConsoleComponent.WriteLine("---------------------------------------", Color.Cyan);
      ConsoleComponent.WriteLine("Content manager stats", Color.Cyan);
      ConsoleComponent.WriteLine("---------------------------------------", Color.Cyan);
      ConsoleComponent.WriteLine("[ Resource Type : Total Loading Calls : Total Loading Time]", Color.Cyan);

      Int32 totalLoadingCalls = 0;
      Single totalLoadingTime = 0.0f;
      foreach (KeyValuePair<Type, ContentStats> pair in statsTable)
      {
        totalLoadingCalls += pair.Value.TotalLoadingCalls;
        totalLoadingTime += pair.Value.TotalLoadingTime;
        ConsoleComponent.WriteLine("[ " + pair.Value.Type + " : " + pair.Value.TotalLoadingCalls + " : " +
                           pair.Value.TotalLoadingTime + " ]", Color.Cyan);
      }

      ConsoleComponent.WriteLine("[ Total Results : " + totalLoadingCalls + " : " +
                         totalLoadingTime + " ]", Color.Cyan);
      ConsoleComponent.WriteLine("", Color.Cyan);
    }

    private Thread loadingThread;
    private void DoPreloading()
    {
      // Xbox 360 specific: pins the preload thread to hardware thread 4 so it stays off the
      // threads the game uses.
      this.loadingThread.SetProcessorAffinity(4);


      Boolean done = false;
      // preload all assets
      while (!done)
      {
        PendingAsset asset = null;
        // The queue is only touched under its own lock because PreloadAsset and PreloadPath
        // enqueue from other threads.
        lock (this.pendingAssets)
        {
          if (this.pendingAssets.Count > 0)
            asset = this.pendingAssets.Dequeue();
        }

        // preload next asset, or exit
        if (asset != null)
        {
          try
          {
            // Skipped when paths are not normalized; Load normalizes again on its own, so doing it
            // here only matters for the error message.
            if (NormalizePaths)
            {
              string full = Path.GetFullPath(asset.assetName);
              // The full path made relative again, so every spelling of a path gives one name.
              asset.assetName = Path.GetRelativePath(".", full);
            }

            switch (asset.assetType)
            {
              case AssetType.Texture:
                this.Load<Texture>(asset.assetName);
                break;
              case AssetType.Model:
                this.Load<Model>(asset.assetName);
                break;
              case AssetType.MaterialCollection:
                this.Load<SASEffectCollection>(asset.assetName);
                break;
              case AssetType.Effect:
                this.Load<Effect>(asset.assetName);
                break;
              case AssetType.AudioBank:
                this.Load<AudioBank>(asset.assetName);
                break;
              default:
                break;
            }
          }
          catch
          {
            // A failed asset is logged and skipped so the rest of the queue still loads.
            ConsoleComponent.WriteLine("Error preloading resource " + asset.assetName + " of type " + asset.assetType,
                          Color.Red);
          }
        }
        else
        {
          done = true;
        }
      }

      // Clearing the thread under the queue lock lets a later Preload call see null and start a
      // new thread.
      lock (this.pendingAssets)
      {
        this.loadingThread = null;
      }
    }

    /// <summary>
    /// Preloads an assets without short-blocking the calling thread.
    /// </summary>
    /// <param name="type">Asset-type of the resource.</param>
    /// <param name="file">Path and file-name of the resource to pre-load.</param>
    public void PreloadAsset(AssetType type, string file)
    {
      if (PreloadEnabled == false)
        return;

      lock (this.pendingAssets)
      {
        PendingAsset asset = new PendingAsset();
        asset.assetType = type;
        asset.assetName = file;

        this.pendingAssets.Enqueue(asset);

        // create thread if not already existent
        if (this.loadingThread == null)
        {
          ThreadStart job = this.DoPreloading;
          this.loadingThread = new Thread(job);
          this.loadingThread.Start();
        }
      }
    }

    /// <summary>
    /// Preloads all assets of a directory without short-blocking the calling thread.
    /// </summary>
    /// <param name="type">Asset-type of the resources.</param>
    /// <param name="path">Path of the directory holding the resources to pre-load.</param>
    public void PreloadPath(AssetType type, string path)
    {
      if (PreloadEnabled == false)
        return;

      DirectoryInfo directory = null;
      FileInfo[] files = null;
      try
      {
        directory = new DirectoryInfo(path);
        files = directory.GetFiles("*.xnb");
      }
      catch
      {
        ConsoleComponent.WriteLine("Error preloading assets from path " + path, Color.Red);
        return;
      }

      lock (this.pendingAssets)
      {
        foreach (FileInfo file in files)
        {
          PendingAsset asset = new PendingAsset();
          asset.assetType = type;
          // Keeps the full path without the extension, so each name goes through normalization in
          // Load to become root-relative.
          asset.assetName = (file.FullName).Substring(0, file.FullName.LastIndexOf('.'));

          this.pendingAssets.Enqueue(asset);
        }

        // create thread if not already existent
        if (this.loadingThread == null)
        {
          ThreadStart job = new ThreadStart(this.DoPreloading);
          this.loadingThread = new Thread(job);
          this.loadingThread.Start();
        }
      }
    }

    /// <summary>
    /// Unload all the loaded assets.
    /// </summary>
    public override void Unload()
    {
      // Pending preloads are dropped first so the preload thread does not reload assets while they
      // are released.
      lock (this.pendingAssets)
      {
        this.pendingAssets.Clear();
      }

      // Release all assets
      lock (sharedAssets)
      {
        foreach (KeyValuePair<String, SharedAsset> reference in this.loadedAssets)
        {
          --reference.Value.refCount;
          // When the count reaches zero the asset's recorded disposables are disposed and the
          // shared entry is removed, so the next Load reads it fresh.
          if (reference.Value.refCount <= 0)
          {
            foreach (IDisposable disps in reference.Value.disposables)
            {
              disps.Dispose();
            }
            sharedAssets.Remove(reference.Key);
          }
        }
        this.loadedAssets.Clear();
      }
    }

    private void RecordDisposableAsset(IDisposable disposable)
    {
      // Disposables can only be attributed while LoadSharedAsset has an asset in progress.
      if (this.currentSharedAsset == null)
        throw new Exception("Recorded a disposable asset when no asset was being loaded");

      this.currentSharedAsset.disposables.Add(disposable);
    }

    private T LoadSharedAsset<T>(String assetName)
    {
      // A manager takes only one reference per name, so repeat loads from the same manager do not
      // raise refCount.
      if (this.loadedAssets.ContainsKey(assetName) == true)
      {
        return (T)this.loadedAssets[assetName].asset;
      }

      T result = default(T);

      lock (sharedAssets)
      {
        if (sharedAssets.ContainsKey(assetName) == true)
        {
          this.currentSharedAsset = sharedAssets[assetName];
        }
        else
        {
          this.currentSharedAsset = new SharedAsset();
          sharedAssets.Add(assetName, this.currentSharedAsset);
        }

        // A null asset means the entry is new or an earlier read failed; either way it is read
        // now, and other managers reuse it afterwards.
        if (this.currentSharedAsset.asset == null)
        {
          this.currentSharedAsset.asset = this.ReadAsset<T>(assetName, RecordDisposableAsset);
        }

        // Reaching this line means the read succeeded; if ReadAsset throws, the entry stays in
        // sharedAssets with no asset and currentSharedAsset is not cleared.
        this.loadedAssets.Add(assetName, this.currentSharedAsset);
        result = (T)this.currentSharedAsset.asset;
        ++this.currentSharedAsset.refCount;
        this.currentSharedAsset = null;
      }

      return result;
    }

    /// <summary>
    /// Loads an asset.
    /// </summary>
    public override T Load<T>(String assetName)
    {
      T result = default(T);

      // Taking the queue lock serializes Load with the preload thread, so loads from the game
      // thread wait while an asset preloads.
      lock (this.pendingAssets)
      {
        if (NormalizePaths)
        {
          string full = Path.GetFullPath(assetName);
          assetName = Path.GetRelativePath(".", full);
        }

        // do the actual loading
        // gather some statistics if enabled
        if (StatsEnabled == false) result = LoadSharedAsset<T>(assetName);
        else
        {
          result = default(T);
          TimeSpan start = timer.Elapsed;
          result = LoadSharedAsset<T>(assetName);
          TimeSpan end = timer.Elapsed;

          ContentStats stats = null;
          if (statsTable.TryGetValue(typeof(T), out stats) == false)
          {
            stats = new ContentStats(typeof(T));
            statsTable.Add(typeof(T), stats);
          }

          // Loading time is in seconds, measured on the shared static stopwatch started in the
          // static constructor.
          Single totalTime = (Single)(end.TotalSeconds - start.TotalSeconds);

          stats.OnAssetLoaded(assetName, totalTime);
        }
      }

      return result;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AdvancedContentManager"/> class.
    /// </summary>
    public AdvancedContentManager(IServiceProvider serviceProvider, int poolId)
       : base(serviceProvider)
    {
      this.poolId = poolId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AdvancedContentManager"/> class.
    /// </summary>
    public AdvancedContentManager(IServiceProvider serviceProvider, String rootDirectory, int poolId)
       : base(serviceProvider, rootDirectory)
    {
      this.poolId = poolId;
    }
  }
}
