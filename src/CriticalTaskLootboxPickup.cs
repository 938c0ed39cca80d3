/*
 * Delivers a critical task lootbox: after the base pickup audio, it asks the gameplay message bus
 * to give the player a lootbox.
 */
using Core.Messaging;
using Pawn.Player;

namespace Pickups
{
    public class CriticalTaskLootboxPickup : Pickup
    {
        public override void DeliverPayload(Player player)
        {
            base.DeliverPayload(player);
            GameplayMessageBus.InvokeGiveLootboxToPlayer();
        }
    }
}
