using TeppichsTools.Data;

namespace Pawn.Stats
{
    [System.Serializable]
    public class StatContainer : UnitySerializedDictionary<StatName, float>
    {
        public float GetStatValue(StatName statName) => this[statName];

        /// <summary>
        /// One plus the value, for a bonus read as a factor: PickupSize 0.5 reads 1.5.
        /// </summary>
        public float GetStatValueOne(StatName statName) => 1 + GetStatValue(statName);
    }
}
