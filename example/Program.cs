// Plays the engine's part for the Pickups module: loads the scene, asks the gameplay bus for pickups
// and plays two seconds of frames, printing what the pickups deliver.
using System;
using Core.Messaging;
using GameState;
using Pawn.Enemies;
using Pickups;
using UnityEngine;

BusLog.Subscribe(Console.WriteLine);
var scene = new Scene();
var near = new Vector3(3, 0, 0);
var health = scene.Player.Health;

foreach (var type in new[] { XpPickupType.Small, XpPickupType.Medium, XpPickupType.Large })
    GameplayMessageBus.InvokeSpawnXpPickup(near, type);
GameplayMessageBus.InvokeSpawnCustomXpPickup(near, 250);
GameplayMessageBus.InvokeSpawnCustomXpPickup(near, 0);
GameplayMessageBus.InvokeSpawnHealthPickup(near);
GameplayMessageBus.InvokeSpawnCurrencyPickup(near);
GameplayMessageBus.InvokeSpawnCurrencyPickup(new Vector3(20, 0, 0));
GameplayMessageBus.InvokeSpawnCriticalTaskLootboxPickup(near);
GameplayMessageBus.InvokeSpawnEnemyLootPickup(near, new[] { (int)EnemyTag.Flying });
GameplayMessageBus.InvokeSpawnEnemyLootPickup(near, new[] { (int)EnemyTag.Ground });
Console.WriteLine($"Spawned {PickupCollector.collection.Count} pickups; playing 2 s of frames");

for (var frame = 0; frame < 100; frame++) Engine.PlayFrame(0.02f);

Console.WriteLine($"Currency: {CurrencyHelper.Currency}, health: {health} -> {scene.Player.Health}, " +
                  $"pickups left: {PickupCollector.collection.Count}");
