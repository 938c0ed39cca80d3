/*
 * Spawns pooled pickups in response to gameplay message bus events and starts pulling them toward
 * the player once they are in range. Awake builds one prefab pool per XP tier, one each for
 * health, currency and lootbox pickups, and one per enemy loot type from the loot holder's tables.
 * OnEnable and OnDisable attach and detach the spawn handlers. Each handler takes the next pool
 * instance and moves it to a point from the spawn point provider. Update checks every collected
 * pickup against the pickup range and calls PickupAnimation, whose routine delivers the payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Messaging;
using Pawn.Player;
using Pawn.Spawning.Components;
using Pawn.Stats;
using Research;
using TeppichsTools.Creation.Pools;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pickups
{
    public class PickupSpawner : MonoBehaviour
    {
        [SerializeField]
        private ExperiencePickup experiencePickupSmall;
        [SerializeField]
        private ExperiencePickup experiencePickupMedium;
        [SerializeField]
        private ExperiencePickup experiencePickupLarge;
        [SerializeField]
        private ExperiencePickup experiencePickupBoss;
        [SerializeField]
        private HealthPickup healthPickup;
        [SerializeField, FormerlySerializedAs("coinPickup")]
        private CurrencyPickup currencyPickup;
        [SerializeField]
        private CriticalTaskLootboxPickup criticalTaskLootboxPickup;
        [SerializeField]
        private EnemyLootHolder enemyLootHolder;
        [SerializeField]
        private Transform smallTransform;
        [SerializeField]
        private Transform mediumTransform;
        [SerializeField]
        private Transform largeTransform;
        [SerializeField]
        private Transform miniBossTransform;
        [SerializeField]
        private Transform healthTransform;
        [SerializeField, FormerlySerializedAs("coinTransform")]
        private Transform currencyTransform;
        [SerializeField]
        private Transform criticalTaskLootboxTransform;
        [SerializeField]
        private Transform enemyLootTransform;

        /// <summary>
        /// The pools are created in Awake, each from an inspector prefab and its matching
        /// transform, so no spawn handler may run before Awake.
        /// </summary>
        private PrefabObjectPool<ExperiencePickup> experiencePickupSmallPool;
        private PrefabObjectPool<ExperiencePickup> experiencePickupMediumPool;
        private PrefabObjectPool<ExperiencePickup> experiencePickupLargePool;
        [SerializeField]
        private SpawnPointProvider spawnPointProvider = new();
        private PrefabObjectPool<ExperiencePickup> experiencePickupBossPool;
        private PrefabObjectPool<HealthPickup> healthPickupPool;
        private PrefabObjectPool<CurrencyPickup> currencyPickupPool;
        private PrefabObjectPool<CriticalTaskLootboxPickup> criticalTaskLootboxPickupPool;
        /// <summary>
        /// Filled in Awake with one pool for every EnemyLootType value, so SpawnEnemyLootPickup
        /// indexes it without checking for a missing key.
        /// </summary>
        private Dictionary<EnemyLootType, PrefabObjectPool<Pickup>> enemyLootPickupPools;


        private Player Player => Player.player;


        private void Awake()
        {
            // Do not use IObjectPool<T> because it requires Dispose to return value. Nope.
            experiencePickupSmallPool = new PrefabObjectPool<ExperiencePickup>(experiencePickupSmall, smallTransform);
            experiencePickupMediumPool = new PrefabObjectPool<ExperiencePickup>(experiencePickupMedium, mediumTransform);
            experiencePickupLargePool = new PrefabObjectPool<ExperiencePickup>(experiencePickupLarge, largeTransform);
            experiencePickupBossPool = new PrefabObjectPool<ExperiencePickup>(experiencePickupBoss, miniBossTransform);
            healthPickupPool = new PrefabObjectPool<HealthPickup>(healthPickup, healthTransform);
            currencyPickupPool = new PrefabObjectPool<CurrencyPickup>(currencyPickup, currencyTransform);
            criticalTaskLootboxPickupPool = new PrefabObjectPool<CriticalTaskLootboxPickup>(criticalTaskLootboxPickup, criticalTaskLootboxTransform);
            enemyLootPickupPools = new Dictionary<EnemyLootType, PrefabObjectPool<Pickup>>();
            // Every enum value gets a pool, so the loot holder needs a table with a prefab for
            // each loot type.
            foreach (EnemyLootType enemyLootType in Enum.GetValues(typeof(EnemyLootType)))
            {
                enemyLootPickupPools.Add(enemyLootType,
                    new PrefabObjectPool<Pickup>(enemyLootHolder.EnemyLootTables[enemyLootType].prefab, enemyLootTransform));
            }
        }

        private void OnEnable()
        {
            // These method groups are removed again in OnDisable, so a disabled spawner stops
            // reacting to spawn events.
            GameplayMessageBus.SpawnXpPickup += SpawnXpPickup;
            GameplayMessageBus.SpawnCustomXpPickup += SpawnCustomXpPickup;
            GameplayMessageBus.SpawnHealthPickup += SpawnHealthPickup;
            GameplayMessageBus.SpawnCurrencyPickup += SpawnCurrencyPickup;
            GameplayMessageBus.SpawnEnemyLootPickup += SpawnEnemyLootPickup;
            GameplayMessageBus.SpawnCriticalTaskLootboxPickup += SpawnCriticalTaskLootboxPickup;
        }

        private void Update()
        {
            var playerPosition = Player.Transform.position;
            // Range is radius times size. For example, radius 3 and size 1.5 give 4.5 units.
            var pickUpRange = Player.StatContainer.GetStatValue(StatName.PickupRadius) *
                              Player.StatContainer.GetStatValueOne(StatName.PickupSize);
            // ToList snapshots the collection before iterating. The comparison is strict, so a
            // pickup exactly at the range boundary is not pulled.
            foreach (var pickup in PickupCollector.collection.ToList().Where(pickup =>
                Vector3.Distance(playerPosition, pickup.transform.position) <
                pickUpRange))
            {
                // Runs every frame while the pickup stays in range and active; a pickup already
                // being pulled ignores it.
                pickup.PickupAnimation();
            }
        }

        private void OnDisable()
        {
            GameplayMessageBus.SpawnXpPickup -= SpawnXpPickup;
            GameplayMessageBus.SpawnCustomXpPickup -= SpawnCustomXpPickup;
            GameplayMessageBus.SpawnHealthPickup -= SpawnHealthPickup;
            GameplayMessageBus.SpawnCurrencyPickup -= SpawnCurrencyPickup;
            GameplayMessageBus.SpawnEnemyLootPickup -= SpawnEnemyLootPickup;
            GameplayMessageBus.SpawnCriticalTaskLootboxPickup -= SpawnCriticalTaskLootboxPickup;
        }


        private void SpawnXpPickup(Vector3 position, XpPickupType pickupType)
        {
            // A tier outside Small, Medium, Large and Boss throws from GetExperiencePickupPool.
            var xp = GetExperiencePickupPool(pickupType).Next();
            xp.transform.position = GetPointOnNavMesh(position);
        }
        
        private void SpawnCustomXpPickup(Vector3 position, int customAmount)
        {
            // Only zero is skipped; any other amount, including a negative one, still spawns a
            // pickup.
            if (customAmount == 0) return;
            // The Boss prefab must be a CustomExperiencePickup. Otherwise the as cast yields null
            // and SetCustomAmount throws.
            var xp = GetExperiencePickupPool(XpPickupType.Boss).Next() as CustomExperiencePickup;
            xp.SetCustomAmount(customAmount);
            xp.transform.position = GetPointOnNavMesh(position);
        }

        private void SpawnHealthPickup(Vector3 position)
        {
            var health = healthPickupPool.Next();
            health.transform.position = GetPointOnNavMesh(position);
        }

        private void SpawnCurrencyPickup(Vector3 position)
        {
            var currency = currencyPickupPool.Next();
            currency.transform.position = GetPointOnNavMesh(position);
        }

        private void SpawnEnemyLootPickup(Vector3 position, IEnumerable<int> enemyTags)
        {
            // Each rolled loot type gets its own instance placed around the same position; an
            // empty roll spawns nothing.
            foreach (var lootItem in enemyLootHolder.GetDropsForEnemy(enemyTags))
            {
                var pickup = enemyLootPickupPools[lootItem].Next();
                pickup.transform.position = GetPointOnNavMesh(position);
            }
        }

        private void SpawnCriticalTaskLootboxPickup(Vector3 position)
        {
            var lootbox = criticalTaskLootboxPickupPool.Next();
            lootbox.transform.position = GetPointOnNavMesh(position);
        }

        /// <summary>
        /// Every spawn is placed at whatever point the spawn point provider returns around the
        /// requested position.
        /// </summary>
        private Vector3 GetPointOnNavMesh(Vector3 position) =>
            spawnPointProvider.GetSpawnPointAroundPosition(position);

        /// <summary>
        /// Maps each XP tier to its pool; any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private PrefabObjectPool<ExperiencePickup> GetExperiencePickupPool(XpPickupType pickupType)
        {
            switch (pickupType)
            {
                case XpPickupType.Small:
                    return experiencePickupSmallPool;
                case XpPickupType.Medium:
                    return experiencePickupMediumPool;
                case XpPickupType.Large:
                    return experiencePickupLargePool;
                case XpPickupType.Boss:
                    return experiencePickupBossPool;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pickupType), pickupType, null);
            }
        }
    }
}
