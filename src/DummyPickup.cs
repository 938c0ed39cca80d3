/*
 * A pickup with no payload beyond the base audio; delivery only writes a debug log line.
 */
using Pawn.Player;
using TeppichsTools.Logging;

namespace Pickups
{
    public class DummyPickup : Pickup
    {
        public override void DeliverPayload(Player player)
        {
            base.DeliverPayload(player);
            EditorDebug.Log("dummy pickup payload delivered");
        }
    }
}
