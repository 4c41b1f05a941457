using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Tomahawk.Runtime.Resources
{
	/// <summary>
	/// Manages all resources, telling if they are ready to be used or not
	/// </summary>
	public class ResourceManager
	{
		/// <summary>
		/// Internal pool indentifiers. These are fixed.
		/// </summary>
		public enum ResourcePool
		{
			/// <summary>
			/// A pool for resources that changes between GameStates. (Default)
			/// </summary>
			GameState = 0,

			/// <summary>
			/// A pool for resources that are always in memory.
			/// </summary>
			Global = 1
		}

		public static Type ResourcePoolEnumeration = typeof(ResourcePool);

		private GraphicsDevice graphicsDevice;

		/// <summary>
		/// Processes pendant resources and specify how many resources
		/// are still pendant.
		/// </summary>
		private List<ILoadableResource> resources;

		/// <summary>
		/// Pools are created on first request and kept afterwards. Ids of 32 or more yield null,
		/// because the pool array holds 32 slots.
		/// </summary>
		public AdvancedContentManager GetPool(int poolId)
		{
			if (poolId >= 32)
			{
				return null;
			}

			if (pools[poolId] == null)
			{
				pools[poolId] = new AdvancedContentManager(Engine.Instance.Services, poolId);
			}

			return pools[poolId];
		}

		public AdvancedContentManager GetPool(string pool)
		{
			int id = ParsePoolId(pool);
			return GetPool(id);
		}

		/// <summary>
		/// Matching ignores case and also accepts numeric strings. Null, empty or unknown names
		/// fall back to the GameState pool.
		/// </summary>
		public static int ParsePoolId(string name)
		{
			if (name == null || name.Length == 0)
					return (int) ResourcePool.GameState;
			try 
			{
				object value = Enum.Parse(ResourcePool.GameState.GetType(), name, true);
				return (int) value;
			} 
			catch 
			{
				return (int) ResourcePool.GameState;
			}
		}

		public static string ParsePoolName(int id)
		{
			try 
			{
				object value = Enum.Parse(ResourcePool.GameState.GetType(), id.ToString(), true);
				return value.ToString();
			} 
			catch 
			{
				return ResourcePool.GameState.ToString();
			}
		}

		public ResourceManager(GraphicsDevice graphicsDevice)
		{
			this.graphicsDevice = graphicsDevice;
			resources = new List<ILoadableResource>();
		}

		internal void registerResource(ILoadableResource newResource)
		{
			resources.Add(newResource);
		}

		/// <summary>
		/// The total number of pendant resources
		/// </summary>
		public int TotalPendantResources
		{
			// Counts every registered resource, ready or not, until the next load clears the list.
			get { return resources.Count; }
		}
		
		/// <summary>
		/// The total number of resources currently loaded.
		/// </summary>
		public int LoadedResources { get; private set; }

		/// <summary>
		/// GameState resources load through the supplied loader; all other pools load through their
		/// own lazily created manager. LoadedResources counts only the resources that were not
		/// ready. The list is emptied afterwards, so ready entries are dropped as well.
		/// </summary>
		public void LoadPendantResources(ContentManager loader)
		{
			LoadedResources = 0;

			foreach (ILoadableResource resource in resources)
			{
				if (resource.IsReady == false)
				{
					int resourcePoolId = resource.ResourcePoolId;

					if (resourcePoolId == (int) ResourcePool.GameState)
					{
						resource.LoadContents(graphicsDevice, loader);
					}
					else 
					{
						if (pools[resourcePoolId] == null)
						{
							pools[resourcePoolId] = new AdvancedContentManager(Engine.Instance.Services, resourcePoolId);
						}

						resource.LoadContents(graphicsDevice, pools[resourcePoolId]);
					}

					LoadedResources++;
				}
			}

			resources.Clear();
		}

		/// <summary>
		/// List of the current resource pools used in the game.
		/// </summary>
		private AdvancedContentManager[] pools = new AdvancedContentManager[32];

		/// <summary>
		/// List of the current resource pools awaiting for release.
		/// </summary>
		private Queue<int> pendantPoolsForRelease = new Queue<int>();
		/// <summary>
		/// Ids of 32 or more are ignored without notice. Nothing is released until
		/// UnloadPendantPools runs.
		/// </summary>
		public void MarkPoolForRelease(int poolId)
		{
			if (poolId < 32)
			{
				pendantPoolsForRelease.Enqueue(poolId);
			}
		}

		public void MarkPoolForRelease(string pool)
		{
			int id = ParsePoolId(pool);
			MarkPoolForRelease(id);
		}

		/// <summary>
		/// Unloaded pools stay in the array, so GetPool later returns the same manager. A pool
		/// marked twice is unloaded twice.
		/// </summary>
		internal void UnloadPendantPools()
		{
			while (pendantPoolsForRelease.Count > 0)
			{
				int poolId = pendantPoolsForRelease.Dequeue();
				AdvancedContentManager pool = pools[poolId];

				if (pool != null)
				{
					pool.Unload();
				}
			}
		}
	}
}
