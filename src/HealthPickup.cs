/*
 * Heals the player when collected, by an amount whose meaning Heal takes from modifierType. It
 * then reports the amount to tracking and spawns a health effect at the player.
 */
using Pawn.Player;
using Pawn.Stats;
using Tracking;
using UnityEngine;

namespace Pickups
{
    public class HealthPickup : Pickup
    {
        /// <summary>
        /// Passed to Heal as is, so what 0.1 means depends on modifierType; the inspector keeps it
        /// between 0 and 100.
        /// </summary>
        [SerializeField]
        [Range(0, 100)]
        private float amount = 0.1f;
        [SerializeField]
        private ModifierType modifierType = ModifierType.Percentile;


        public override void DeliverPayload(Player player)
        {
            base.DeliverPayload(player);
            player.Heal(amount, modifierType, true);
            // Tracking receives the configured amount, not a value computed from the heal.
            TrackingMessageBus.InvokeResourceCollected(ResourcePickupType.HealthRepair, amount);
            TrackingMessageBus.InvokePickupCollected(ResourcePickupType.HealthRepair);
            Pawn.VfxMessageBus.InvokeSpawnPickupHealth(player.transform.position, player.transform.rotation);
        }
    }
}
