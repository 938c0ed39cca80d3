/*
 * Each concrete objective reports its kind through Objective.Type.
 */
namespace Research
{
    public enum ObjectiveType
    {
        EnemyLoot
    }
}
