/*
 * Keys of the StatContainer; a missing key throws on lookup.
 */
namespace Pawn.Stats
{
    public enum StatName
    {
        PickupRadius,
        PickupSize,
        CurrencyMultiplier
    }
}
