/*
 * An experience pickup whose XP is a per-instance amount handed in by the spawner instead of a
 * tier-based grant.
 */
using Core.Messaging;
using UnityEngine;

namespace Pickups
{
    public class CustomExperiencePickup : ExperiencePickup
    {
        [SerializeField]
        private int customAmount;


        public void SetCustomAmount(int customAmount)
        {
            this.customAmount = customAmount;
        }

        /// <summary>
        /// Grants whatever SetCustomAmount last stored; the spawner sets it before placing each
        /// instance.
        /// </summary>
        protected override void GiveExperience()
        {
            GameplayMessageBus.InvokeGiveXpCustomAmountToPlayer(customAmount);
        }
    }
}
