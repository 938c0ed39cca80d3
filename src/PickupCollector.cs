/*
 * Registry of live Pickup instances. PickupSpawner snapshots its static collection each frame to
 * find pickups within the player's pickup range.
 */
using TeppichsTools.Creation;

namespace Pickups
{
    public class PickupCollector : Collector<Pickup> { }
}
