namespace Research.ConcreteObjectives
{
    /// <summary>Asks for enemy loot of one type.</summary>
    [System.Serializable]
    public class EnemyLootObjective : Objective
    {
        public EnemyLootType enemyLootType;

        public override ObjectiveType Type => ObjectiveType.EnemyLoot;
    }
}
