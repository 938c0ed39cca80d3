/*
 * Static events that report what was collected. ResourceCollected carries the amount given, for
 * example 4 currency or 0.1 of max health. EnemyLootCollected carries the loot type as an int. An
 * event with no subscriber is skipped.
 */
using System;

namespace Tracking
{
    /// <summary>Reports what the player collects.</summary>
    public static class TrackingMessageBus
    {
        public static event Action<ResourcePickupType, float> ResourceCollected;
        public static event Action<ResourcePickupType> PickupCollected;
        public static event Action<int> EnemyLootCollected;

        public static void InvokeResourceCollected(ResourcePickupType type, float amount) =>
            ResourceCollected?.Invoke(type, amount);
        public static void InvokePickupCollected(ResourcePickupType type) => PickupCollected?.Invoke(type);
        public static void InvokeEnemyLootCollected(int enemyLootType) => EnemyLootCollected?.Invoke(enemyLootType);
    }
}
