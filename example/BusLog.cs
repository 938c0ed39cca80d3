/*
 * Subscribes a writer to each Give event of the gameplay bus and to each event of the effect,
 * tracking and audio buses. Each event is written as one line: its name, then its arguments.
 * Positions and rotations are left out, and audio events print their asset's name. The handlers
 * are static, so a second call writes every line twice.
 */
using System;
using Audio;
using Core.Messaging;
using Pawn;
using Tracking;

/// <summary>Hands each event that the pickups raise on the buses to write, as a line.</summary>
public static class BusLog
{
    public static void Subscribe(Action<string> write)
    {
        GameplayMessageBus.GiveXpToPlayer += type => write($"GiveXpToPlayer {type}");
        GameplayMessageBus.GiveXpCustomAmountToPlayer += amount => write($"GiveXpCustomAmountToPlayer {amount}");
        GameplayMessageBus.GiveLootboxToPlayer += () => write("GiveLootboxToPlayer");
        VfxMessageBus.SpawnPickupXP += (_, _) => write("SpawnPickupXP");
        VfxMessageBus.SpawnPickupHealth += (_, _) => write("SpawnPickupHealth");
        VfxMessageBus.SpawnPickupCurrency += (_, _) => write("SpawnPickupCurrency");
        VfxMessageBus.SpawnPickupEnemyLoot += type => write($"SpawnPickupEnemyLoot {type}");
        TrackingMessageBus.ResourceCollected += (type, amount) => write($"ResourceCollected {type} {amount}");
        TrackingMessageBus.PickupCollected += type => write($"PickupCollected {type}");
        TrackingMessageBus.EnemyLootCollected += type => write($"EnemyLootCollected {type}");
        AudioMessageBus.PlayAudioEvent += audioEvent => write($"PlayAudioEvent {audioEvent.name}");
    }
}
