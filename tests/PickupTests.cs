/*
 * Drives a fresh scene through the gameplay bus and the frame loop, then checks the lines BusLog
 * recorded: what each pickup delivers and in which order. Audio comes first, then the reward or
 * tracking, then effects. SceneTest's field initializer builds the scene before its constructor
 * clears the log, so nothing written while loading is kept. The static constructor subscribes the
 * log once, so handlers don't pile up across tests. Tests run one at a time because buses,
 * collections and frames are static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Messaging;
using GameState;
using Pawn.Enemies;
using Pawn.Stats;
using Pickups;
using Research;
using UnityEngine;
using Xunit;

// The tests share the static buses and the engine's frame.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads the example's scene, with pickups spawned exactly where asked.</summary>
public abstract class SceneTest
{
    protected static readonly List<string> log = new();
    protected static readonly Vector3 near = new(3, 0, 0);
    /// <summary>
    /// A spawn radius of 0 puts each pickup exactly where asked, so tests can use exact distances.
    /// </summary>
    protected readonly Scene scene = new(spawnRadius: 0);

    static SceneTest() => BusLog.Subscribe(log.Add);

    protected SceneTest() => log.Clear();

    protected static void PlaySeconds(float seconds)
    {
        // Each call plays frames of 0.02 s. PlaySeconds(.05f) plays 3 frames (at 0, 0.02 and
        // 0.04), and PlaySeconds(2) plays about 100.
        for (var time = 0f; time < seconds; time += .02f) Engine.PlayFrame(.02f);
    }
}

public class DeliveryTests : SceneTest
{
    [Fact]
    public void XpInRangeIsDeliveredOnceAndItsInstanceReused()
    {
        GameplayMessageBus.InvokeSpawnXpPickup(near, XpPickupType.Medium);
        // Single shows that the spawn happened during the call and that the inactive prefab is not
        // counted.
        var pickup = PickupCollector.collection.Single();
        PlaySeconds(.05f);
        // A single pull from x = 3 keeps x at 3 times the scale (both follow 1 - f); a second pull would not.
        Assert.Equal(pickup.transform.position.x, 3 * pickup.transform.localScale.x, 4);
        PlaySeconds(2);
        // The order matters: audio, then the reward, then the effect, each exactly once.
        Assert.Equal(new[] { "PlayAudioEvent XP Medium", "GiveXpToPlayer Medium", "SpawnPickupXP" }, log);
        GameplayMessageBus.InvokeSpawnXpPickup(near, XpPickupType.Medium);
        // The delivered instance is inactive again, so the pool's Next hands back that same object
        // instead of cloning.
        Assert.Same(pickup, PickupCollector.collection.Single());
        Assert.Throws<ArgumentOutOfRangeException>(() => GameplayMessageBus.InvokeSpawnXpPickup(near, (XpPickupType)9));
    }

    [Fact]
    public void CustomXpGivesItsAmountAndZeroSpawnsNothing()
    {
        // Zero must spawn nothing at all, not an empty pickup.
        GameplayMessageBus.InvokeSpawnCustomXpPickup(near, 0);
        Assert.Empty(PickupCollector.collection);
        GameplayMessageBus.InvokeSpawnCustomXpPickup(near, 250);
        PlaySeconds(2);
        Assert.Equal(new[] { "PlayAudioEvent XP Boss", "GiveXpCustomAmountToPlayer 250", "SpawnPickupXP" }, log);
    }

    [Fact]
    public void HealthHealsATenthOfMaxHealthUpToMaxHealth()
    {
        GameplayMessageBus.InvokeSpawnHealthPickup(near);
        PlaySeconds(2);
        // 50 + 0.1 × 100 = 60. The tracking event reports the fraction 0.1, not the 10 points.
        Assert.Equal(60, scene.Player.Health);
        Assert.Contains("ResourceCollected HealthRepair 0.1", log);
        // From 95 a tenth would give 105, so a result of 100 shows the pickup clamps. The
        // unclamped flat heal then reaches 105.
        scene.Player.SetSerialized("health", 95f);
        GameplayMessageBus.InvokeSpawnHealthPickup(near);
        PlaySeconds(2);
        Assert.Equal(100, scene.Player.Health);
        scene.Player.Heal(5, ModifierType.Flat, false);
        Assert.Equal(105, scene.Player.Health);
    }

    [Fact]
    public void CurrencyPaysTheMultipliedAmountRoundedUp()
    {
        // Currency is static and survives reloads, so the check is against the total before the
        // spawn.
        var currency = CurrencyHelper.Currency;
        GameplayMessageBus.InvokeSpawnCurrencyPickup(near);
        PlaySeconds(2);
        // Amount 3 × multiplier 1.2 = 3.6, rounded up to 4.
        Assert.Equal(currency + 4, CurrencyHelper.Currency);
        Assert.Contains("ResourceCollected Currency 4", log);
    }

    [Fact]
    public void LootboxIsGivenOnce()
    {
        GameplayMessageBus.InvokeSpawnCriticalTaskLootboxPickup(near);
        PlaySeconds(2);
        Assert.Equal(new[] { "PlayAudioEvent Lootbox", "GiveLootboxToPlayer" }, log);
    }

    [Fact]
    public void DummyOnlyLogs()
    {
        // Console output is captured while the pickup plays and restored before the asserts.
        var output = Console.Out;
        var console = new StringWriter();
        Console.SetOut(console);
        GameplayMessageBus.InvokeSpawnEnemyLootPickup(near, new[] { (int)EnemyTag.Ground });
        PlaySeconds(2);
        Console.SetOut(output);
        // A Ground enemy gets only Core, whose dummy prefab plays its audio and writes to the
        // console but raises no bus events.
        Assert.Equal(new[] { "PlayAudioEvent Core" }, log);
        Assert.Contains("dummy pickup payload delivered", console.ToString());
    }

    [Fact]
    public void PickupOnThePlayerIsNeverDelivered()
    {
        // A pickup at distance zero from the player is never delivered and stays registered.
        GameplayMessageBus.InvokeSpawnXpPickup(scene.Player.Transform.position, XpPickupType.Small);
        PlaySeconds(2);
        Assert.Empty(log);
        Assert.Single(PickupCollector.collection);
    }
}

public class RangeTests : SceneTest
{
    [Fact]
    public void OnlyPickupsWithinRadiusTimesSizeArePulledIn()
    {
        // The pull range is 3 × 1.5 = 4.5, so x 4.4 is pulled in and z −4.6 stays exactly where it
        // spawned.
        GameplayMessageBus.InvokeSpawnCurrencyPickup(new Vector3(4.4f, 0, 0));
        GameplayMessageBus.InvokeSpawnCurrencyPickup(new Vector3(0, 0, -4.6f));
        PlaySeconds(2);
        Assert.Single(log, "ResourceCollected Currency 4");
        Assert.Equal(-4.6f, PickupCollector.collection.Single().transform.position.z);
    }

    [Fact]
    public void DisabledSpawnerSpawnsNothing()
    {
        // Once the spawner is inactive, spawn requests go unanswered.
        scene.Spawner.gameObject.SetActive(false);
        GameplayMessageBus.InvokeSpawnHealthPickup(near);
        Assert.Empty(PickupCollector.collection);
    }
}

public class EnemyLootTests : SceneTest
{
    private static readonly int[] flying = { (int)EnemyTag.Flying };

    [Fact]
    public void DropsFollowUncompletedObjectivesWhoseTagsAllStandOnTheEnemy()
    {
        // Flying matches Scrap's tag list and Core's empty list matches any enemy. The order
        // follows the loot tables, Scrap then Core.
        Assert.Equal(new[] { EnemyLootType.Scrap, EnemyLootType.Core }, scene.EnemyLootHolder.GetDropsForEnemy(flying));
        Assert.Equal(new[] { EnemyLootType.Core }, scene.EnemyLootHolder.GetDropsForEnemy(new[] { (int)EnemyTag.Ground }));
        scene.Objectives[1].Completed = true;
        Assert.Equal(new[] { EnemyLootType.Scrap }, scene.EnemyLootHolder.GetDropsForEnemy(flying));
    }

    [Fact]
    public void ZeroChanceDropsOnlyWithTheHarvesterModule()
    {
        // With every drop chance at 0, the extra chance of 1 counts only once pickupRangeLoot is
        // also on.
        foreach (var table in scene.EnemyLootHolder.EnemyLootTables.Values) table.dropChance = 0;
        scene.Player.AdvancedModuleEffects.lootAdditionalChance = 1;
        Assert.Empty(scene.EnemyLootHolder.GetDropsForEnemy(flying));
        scene.Player.AdvancedModuleEffects.pickupRangeLoot = true;
        Assert.Equal(2, scene.EnemyLootHolder.GetDropsForEnemy(flying).Count);
    }

    [Fact]
    public void CollectedLootIsTrackedByItsType()
    {
        // Completing Core leaves Scrap, type 0, as the only drop.
        scene.Objectives[1].Completed = true;
        GameplayMessageBus.InvokeSpawnEnemyLootPickup(near, flying);
        PlaySeconds(2);
        Assert.Equal(new[] { "PlayAudioEvent Scrap", "EnemyLootCollected 0", "PickupCollected EnemyLoot", "SpawnPickupEnemyLoot 0" }, log);
    }
}
