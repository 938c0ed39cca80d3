/*
 * Names what was collected in tracking events, for example "ResourceCollected HealthRepair".
 */
namespace Tracking
{
    public enum ResourcePickupType
    {
        Currency,
        HealthRepair,
        EnemyLoot
    }
}
