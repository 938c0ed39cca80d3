/*
 * Holds the player's stats, module effects and health in fields that the scene fills. On Awake it
 * publishes itself and its transform through static fields, so other code can reach it without a
 * reference. Heal clamps only when asked: with maxHealth 100, Heal(0.1, Percentile, true) from 95
 * gives 100, and Heal(5, Flat, false) from 100 gives 105.
 */
using Pawn.Stats;
using UnityEngine;

namespace Pawn.Player
{
    /// <summary>The player: its stats, its module effects and its health.</summary>
    public class Player : MonoBehaviour
    {
        public static Player player;
        public static Transform playerTransform;

        [SerializeField]
        private StatContainer statContainer = new();
        [SerializeField]
        private AdvancedModuleEffects advancedModuleEffects = new();
        [SerializeField]
        private float health;
        [SerializeField]
        private float maxHealth;

        public Transform Transform => transform;
        public StatContainer StatContainer => statContainer;
        public AdvancedModuleEffects AdvancedModuleEffects => advancedModuleEffects;
        public float Health => health;


        private void Awake()
        {
            player = this;
            playerTransform = transform;
        }

        /// <summary>
        /// Percentile heals amount times maxHealth, Flat heals amount points.
        /// </summary>
        public void Heal(float amount, ModifierType modifierType, bool clampToMaxHealth)
        {
            health += modifierType == ModifierType.Percentile ? amount * maxHealth : amount;
            if (clampToMaxHealth && health > maxHealth) health = maxHealth;
        }
    }
}
