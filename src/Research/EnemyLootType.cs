/*
 * Sent over the buses as ints: Scrap is 0, Core 1.
 */
namespace Research
{
    public enum EnemyLootType
    {
        Scrap,
        Core
    }
}
