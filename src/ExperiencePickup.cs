/*
 * Grants experience for a configured tier after the base pickup audio. It then spawns an XP effect
 * at the player's position and rotation.
 */
using Core.Messaging;
using Pawn.Player;
using UnityEngine;

namespace Pickups
{
    public class ExperiencePickup : Pickup
    {
        [SerializeField]
        private XpPickupType pickupType;


        public override void DeliverPayload(Player player)
        {
            base.DeliverPayload(player);
            GiveExperience();
            Pawn.VfxMessageBus.InvokeSpawnPickupXP(player.transform.position, player.transform.rotation);
        }

        /// <summary>
        /// Subclasses override only this step to change how XP is given. The audio and effect steps
        /// in DeliverPayload stay unchanged.
        /// </summary>
        protected virtual void GiveExperience()
        {
            GameplayMessageBus.InvokeGiveXpToPlayer(pickupType);
        }
    }
}
