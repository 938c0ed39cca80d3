using UnityEngine;

namespace Pawn.Spawning.Components
{
    [System.Serializable]
    public class SpawnPointProvider
    {
        [SerializeField, Min(0)]
        private float radius = 1f;


        /// <summary>
        /// A random point within radius of position on the ground plane, keeping its height.
        /// </summary>
        public Vector3 GetSpawnPointAroundPosition(Vector3 position)
        {
            var angle = Random.value * 2 * Mathf.PI;
            var distance = radius * Mathf.Sqrt(Random.value);
            return position + new Vector3(Mathf.Cos(angle) * distance, 0, Mathf.Sin(angle) * distance);
        }
    }
}
