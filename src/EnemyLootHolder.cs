/*
 * Decides which enemy loot drops from an enemy. Only loot types named by active, uncompleted
 * EnemyLoot objectives are candidates. Each candidate's table must have all its tags present on
 * the enemy. It then rolls its drop chance, raised by a player module bonus.
 */
using System.Collections.Generic;
using System.Linq;
using Pawn.Enemies;
using Pawn.Player;
using Research;
using Research.ConcreteObjectives;
using TeppichsTools.Data;
using UnityEngine;

namespace Pickups
{
    [CreateAssetMenu(menuName = "Pellevia/Assignments/EnemyLootHolder", fileName = "EnemyLootHolder")]
    public class EnemyLootHolder : ScriptableObject
    {
        [SerializeField]
        private EnemyLootDictionary enemyLootTables;
        [SerializeField]
        private AssignmentHolder assignmentHolder;
        public EnemyLootDictionary EnemyLootTables => enemyLootTables;

        /// <summary>
        /// Extra drop chance added to every roll. It is zero unless the player's advanced module
        /// effects enable pickupRangeLoot.
        /// </summary>
        private float HarvesterAdditionalDropChance
        {
            get
            {
                if (!Player.player.AdvancedModuleEffects.pickupRangeLoot) return 0;
                return Player.player.AdvancedModuleEffects.lootAdditionalChance;
            }
        }


        /// <summary>
        /// Enemy tags arrive as ints and are cast to EnemyTag for matching. The result can contain
        /// the same loot type more than once.
        /// </summary>
        public List<EnemyLootType> GetDropsForEnemy(IEnumerable<int> enemyTags)
        {
            // Objectives are not de-duplicated. Two open objectives with the same loot type make
            // that type a candidate twice, giving two independent rolls.
            var possibleDrops = assignmentHolder.ActiveObjectives
                                                .Where(x => x.Type == ObjectiveType.EnemyLoot && !x.Completed)
                                                .Select(x => (x as EnemyLootObjective).enemyLootType)
                                                .Where(x => EnemyLootTables[x]
                                                    .DoTagsMatch(enemyTags.Select(y => (EnemyTag) y)));

            var drops = new List<EnemyLootType>();
            foreach (var lootType in possibleDrops)
            {
                // Random.value lies in 0 to 1 inclusive. For example, dropChance 0.3 plus bonus
                // 0.1 drops about 40% of the time, and any sum of 1 or more always drops.
                if (UnityEngine.Random.value <= (EnemyLootTables[lootType].dropChance + HarvesterAdditionalDropChance))
                    drops.Add(lootType);
            }
            return drops;
        }

    }


    [System.Serializable]
    public class EnemyLootTable
    {
        [SerializeField]
        public List<EnemyTag> tagList;
        [SerializeField]
        public Pickup prefab;
        [Range(0, 1)]
        [SerializeField]
        public float dropChance;

        /// <summary>
        /// True when every tag in tagList appears among the enemy's tags. Extra enemy tags don't
        /// matter, and an empty tagList matches any enemy.
        /// </summary>
        public bool DoTagsMatch(IEnumerable<EnemyTag> enemyTags)
        {
            return tagList.All(x => enemyTags.Contains(x));
        }
    }

    [System.Serializable]
    public class EnemyLootDictionary : UnitySerializedDictionary<EnemyLootType, EnemyLootTable> { }
}
