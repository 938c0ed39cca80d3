/*
 * Static events link enemies that ask for pickups to whoever spawns them, and collected pickups to
 * the player's reward systems. Each Invoke method raises its event through ?., so a request with
 * no subscriber is dropped without error. Handlers run synchronously in subscription order, so a
 * spawn request returns only after its handlers finish. The tests count PickupCollector.collection
 * right after such a call. Subscriptions are static and outlive any scene.
 */
using System;
using System.Collections.Generic;
using Pickups;
using UnityEngine;

namespace Core.Messaging
{
    /// <summary>
    /// Enemies ask for pickups through the Spawn... events; the player's systems take the rewards that
    /// pickups give through the Give... events.
    /// </summary>
    public static class GameplayMessageBus
    {
        /// <summary>
        /// In the tests an undefined type, such as (XpPickupType)9, makes this request throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static event Action<Vector3, XpPickupType> SpawnXpPickup;
        /// <summary>
        /// The tests expect an amount of 0 to spawn nothing.
        /// </summary>
        public static event Action<Vector3, int> SpawnCustomXpPickup;
        public static event Action<Vector3> SpawnHealthPickup;
        public static event Action<Vector3> SpawnCurrencyPickup;
        /// <summary>
        /// The tags are EnemyTag values cast to int, for example (int)EnemyTag.Flying.
        /// </summary>
        public static event Action<Vector3, IEnumerable<int>> SpawnEnemyLootPickup;
        public static event Action<Vector3> SpawnCriticalTaskLootboxPickup;
        /// <summary>
        /// Carries the pickup's size type rather than an amount of XP.
        /// </summary>
        public static event Action<XpPickupType> GiveXpToPlayer;
        public static event Action<int> GiveXpCustomAmountToPlayer;
        public static event Action GiveLootboxToPlayer;

        public static void InvokeSpawnXpPickup(Vector3 position, XpPickupType pickupType) =>
            SpawnXpPickup?.Invoke(position, pickupType);
        public static void InvokeSpawnCustomXpPickup(Vector3 position, int customAmount) =>
            SpawnCustomXpPickup?.Invoke(position, customAmount);
        public static void InvokeSpawnHealthPickup(Vector3 position) => SpawnHealthPickup?.Invoke(position);
        public static void InvokeSpawnCurrencyPickup(Vector3 position) => SpawnCurrencyPickup?.Invoke(position);
        public static void InvokeSpawnEnemyLootPickup(Vector3 position, IEnumerable<int> enemyTags) =>
            SpawnEnemyLootPickup?.Invoke(position, enemyTags);
        public static void InvokeSpawnCriticalTaskLootboxPickup(Vector3 position) =>
            SpawnCriticalTaskLootboxPickup?.Invoke(position);
        public static void InvokeGiveXpToPlayer(XpPickupType pickupType) => GiveXpToPlayer?.Invoke(pickupType);
        public static void InvokeGiveXpCustomAmountToPlayer(int amount) => GiveXpCustomAmountToPlayer?.Invoke(amount);
        public static void InvokeGiveLootboxToPlayer() => GiveLootboxToPlayer?.Invoke();
    }
}
