/*
 * Flat adds points; Percentile is a fraction of maxHealth.
 */
namespace Pawn.Stats
{
    public enum ModifierType
    {
        Flat,
        Percentile
    }
}
