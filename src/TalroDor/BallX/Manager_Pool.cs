using PathologicalGames;
using UnityEngine;

namespace TalroDor.BallX
{
    /// <summary>
    /// Holds the spawn pool "pool".
    /// </summary>
    public class Manager_Pool : MonoBehaviour
    {
        private static Manager_Pool instance;
        public static Manager_Pool GetInstance()
        {
            if (instance == null)
            {
                // Built inactive, so the pool has its name when it wakes and registers.
                GameObject go = new GameObject("Manager_Pool");
                go.SetActive(false);
                go.AddComponent<SpawnPool>().poolName = "pool";
                instance = go.AddComponent<Manager_Pool>();
                go.SetActive(true);
            }
            return instance;
        }
    }
}
