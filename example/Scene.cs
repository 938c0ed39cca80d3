// The engine's part of loading the scene and its assets: builds the player, the pickup prefabs, the enemy
// loot holder and the spawner with the engine stand-in, then activates them. The tests load it too.
using System.Collections.Generic;
using Audio;
using Pawn.Enemies;
using Pawn.Player;
using Pawn.Spawning.Components;
using Pawn.Stats;
using Pickups;
using Research;
using Research.ConcreteObjectives;
using UnityEngine;

/// <summary>
/// Building a Scene first clears what the previous one left in the engine's lists, so the tests can
/// build a new one for each test.
/// </summary>
public class Scene
{
    public readonly Player Player;
    public readonly PickupSpawner Spawner;
    public readonly EnemyLootHolder EnemyLootHolder;
    /// <summary>
    /// The enemy loot holder reads this same list through its assignment holder, so setting
    /// Completed on an entry here changes which loot drops.
    /// </summary>
    public readonly List<Objective> Objectives = new()
    {
        new EnemyLootObjective { enemyLootType = EnemyLootType.Scrap },
        new EnemyLootObjective { enemyLootType = EnemyLootType.Core }
    };

    /// <summary>Unloads the scene loaded before, then loads this one.</summary>
    public Scene(float spawnRadius = 1)
    {
        // Unloading deactivates the old player, spawner and pickups, so their OnDisable removes
        // them from static collections before the new objects register.
        Engine.UnloadScene();
        var playerObject = new GameObject("Player");
        // Adding a behaviour to an active object runs its Awake at once, so the player stays
        // inactive until its fields are set.
        playerObject.SetActive(false);
        // PickupSize 0.5 reads as factor 1.5, which gives a pull range of 3 × 1.5 = 4.5. Currency
        // 3 × 1.2 = 3.6 is paid as 4, as the tests expect.
        Player = playerObject.AddComponent<Player>().SetSerialized("health", 50f).SetSerialized("maxHealth", 100f)
            .SetSerialized("statContainer", new StatContainer
            {
                [StatName.PickupRadius] = 3, [StatName.PickupSize] = .5f, [StatName.CurrencyMultiplier] = 1.2f
            });

        // Both tables drop with chance 1. Scrap needs the Flying tag, while Core's empty tag list
        // matches any enemy.
        EnemyLootHolder = new EnemyLootHolder()
            .SetSerialized("assignmentHolder", new AssignmentHolder().SetSerialized("objectives", Objectives))
            .SetSerialized("enemyLootTables", new EnemyLootDictionary
            {
                [EnemyLootType.Scrap] = new EnemyLootTable
                    { tagList = new() { EnemyTag.Flying }, prefab = Prefab<EnemyLootPickup>("Scrap"), dropChance = 1 },
                [EnemyLootType.Core] = new EnemyLootTable
                    { tagList = new(), prefab = Prefab<DummyPickup>("Core"), dropChance = 1 }
            });

        // The spawner stays inactive so its Awake and OnEnable see every prefab and pool field
        // already filled.
        var spawnerObject = new GameObject("PickupSpawner");
        spawnerObject.SetActive(false);
        // With spawnRadius 0 the distance radius × √random is 0, so pickups appear exactly at the
        // asked position.
        Spawner = spawnerObject.AddComponent<PickupSpawner>()
            .SetSerialized("experiencePickupSmall", Prefab<ExperiencePickup>("XP Small").SetSerialized("pickupType", XpPickupType.Small))
            .SetSerialized("experiencePickupMedium", Prefab<ExperiencePickup>("XP Medium").SetSerialized("pickupType", XpPickupType.Medium))
            .SetSerialized("experiencePickupLarge", Prefab<ExperiencePickup>("XP Large").SetSerialized("pickupType", XpPickupType.Large))
            .SetSerialized("experiencePickupBoss", Prefab<CustomExperiencePickup>("XP Boss"))
            .SetSerialized("healthPickup", Prefab<HealthPickup>("Health"))
            .SetSerialized("currencyPickup", Prefab<CurrencyPickup>("Currency").SetSerialized("amount", 3))
            .SetSerialized("criticalTaskLootboxPickup", Prefab<CriticalTaskLootboxPickup>("Lootbox"))
            .SetSerialized("enemyLootHolder", EnemyLootHolder)
            .SetSerialized("spawnPointProvider", new SpawnPointProvider().SetSerialized("radius", spawnRadius));
        // Field names are built as pool + "Transform" and must match the spawner's fields, or Find
        // returns null and SetValue throws.
        var parent = new GameObject("Pickups").transform;
        foreach (var pool in new[] { "small", "medium", "large", "miniBoss", "health", "currency", "criticalTaskLootbox", "enemyLoot" })
            Spawner.SetSerialized(pool + "Transform", parent);

        // Activation runs each behaviour's Awake and then its OnEnable, the player's before the
        // spawner's.
        playerObject.SetActive(true);
        spawnerObject.SetActive(true);
    }

    /// <summary>
    /// Prefabs are inactive, and Clone copies that state, so a clone's collector registers only
    /// when the pool activates it. The prefab itself never registers. Its audio event carries the
    /// prefab's name, which BusLog prints.
    /// </summary>
    private static T Prefab<T>(string name) where T : Pickup, new()
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        prefab.AddComponent<PickupCollector>();
        return prefab.AddComponent<T>().SetSerialized("pickupAudio", new AudioEvent { name = name });
    }
}
