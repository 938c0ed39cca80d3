/*
 * Completed starts false; the tests expect no loot drops for completed objectives.
 */
namespace Research
{
    [System.Serializable]
    public abstract class Objective
    {
        public abstract ObjectiveType Type { get; }
        public bool Completed { get; set; }
    }
}
