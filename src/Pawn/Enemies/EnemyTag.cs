namespace Pawn.Enemies
{
    /// <summary>Enemies pass their tags as ints.</summary>
    public enum EnemyTag
    {
        Ground,
        Flying
    }
}
