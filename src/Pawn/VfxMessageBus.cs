/*
 * Static events that ask for the visual effects played where pickups are collected. The XP, health
 * and currency events carry a position and a rotation; the enemy loot event carries only its loot
 * type as an int. Each Invoke raises its event only when a handler is subscribed, and handlers run
 * synchronously in subscription order.
 */
using System;
using UnityEngine;

namespace Pawn
{
    /// <summary>Asks for the effects that play where a pickup is collected.</summary>
    public static class VfxMessageBus
    {
        public static event Action<Vector3, Quaternion> SpawnPickupXP;
        public static event Action<Vector3, Quaternion> SpawnPickupHealth;
        public static event Action<Vector3, Quaternion> SpawnPickupCurrency;
        public static event Action<int> SpawnPickupEnemyLoot;

        public static void InvokeSpawnPickupXP(Vector3 position, Quaternion rotation) =>
            SpawnPickupXP?.Invoke(position, rotation);
        public static void InvokeSpawnPickupHealth(Vector3 position, Quaternion rotation) =>
            SpawnPickupHealth?.Invoke(position, rotation);
        public static void InvokeSpawnPickupCurrency(Vector3 position, Quaternion rotation) =>
            SpawnPickupCurrency?.Invoke(position, rotation);
        public static void InvokeSpawnPickupEnemyLoot(int enemyLootType) => SpawnPickupEnemyLoot?.Invoke(enemyLootType);
    }
}
