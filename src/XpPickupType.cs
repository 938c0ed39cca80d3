/*
 * GiveXpToPlayer sends this type rather than an XP amount.
 */
namespace Pickups
{
    public enum XpPickupType
    {
        Small,
        Medium,
        Large,
        Boss
    }
}
