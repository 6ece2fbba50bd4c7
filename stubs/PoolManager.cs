// Replacement for the pool manager asset (PathologicalGames), which no package registry serves:
// a pool registers itself by name when it wakes.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = string.Empty;

        void Awake()
        {
            PoolManager.Pools.pools[poolName] = this;
        }
    }

    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        internal readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        /// <summary>
        /// An unknown name throws KeyNotFoundException.
        /// </summary>
        public SpawnPool this[string poolName]
        {
            get { return pools[poolName]; }
        }
    }
}
