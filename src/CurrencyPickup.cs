/*
 * Gives currency when collected. The base amount is scaled by the player's currency multiplier
 * stat and credited. The result is reported to tracking, and a currency effect spawns at the
 * player.
 */
using GameState;
using Pawn.Player;
using Pawn.Stats;
using Tracking;
using UnityEngine;

namespace Pickups
{
    public class CurrencyPickup : Pickup
    {
        /// <summary>
        /// The inspector keeps the base amount at zero or above.
        /// </summary>
        [SerializeField, Min(0)]
        private int amount = 1;


        public override void DeliverPayload(Player player)
        {
            base.DeliverPayload(player);
            // Rounds up, so amount 1 with multiplier 1.2 gives ceil(1.2) = 2. A multiplier of 0
            // gives 0, and tracking and the effect still fire.
            var currencyReward = Mathf.CeilToInt(amount * player.StatContainer.GetStatValue(StatName.CurrencyMultiplier));
            CurrencyHelper.AddCurrency(currencyReward);
            TrackingMessageBus.InvokeResourceCollected(ResourcePickupType.Currency, currencyReward);
            TrackingMessageBus.InvokePickupCollected(ResourcePickupType.Currency);
            Pawn.VfxMessageBus.InvokeSpawnPickupCurrency(player.transform.position, player.transform.rotation);
        }
    }
}
