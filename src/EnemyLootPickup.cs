/*
 * A pickup for one enemy loot type. Delivery reports the specific loot type and a generic
 * enemy-loot pickup to tracking, then spawns an effect keyed by that type.
 */
using Pawn.Player;
using Research;
using Tracking;
using UnityEngine;

namespace Pickups
{
    public class EnemyLootPickup : Pickup
    {
        [SerializeField]
        private EnemyLootType enemyLootType;


        public override void DeliverPayload(Player player)
        {
            base.DeliverPayload(player);
            // The tracking bus and the effect bus both receive the loot type as its integer value.
            TrackingMessageBus.InvokeEnemyLootCollected((int) enemyLootType);
            TrackingMessageBus.InvokePickupCollected(ResourcePickupType.EnemyLoot);
            Pawn.VfxMessageBus.InvokeSpawnPickupEnemyLoot((int) enemyLootType);
        }
    }
}
