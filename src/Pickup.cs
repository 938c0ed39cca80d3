using System.Collections;
using Audio;
using Pawn.Player;
using TeppichsTools.Time;
using UnityEngine;

namespace Pickups
{
    /// <summary>
    /// Base for everything collectible: the spawner pulls it toward the player and then delivers
    /// its payload.
    /// </summary>
    public abstract class Pickup : MonoBehaviour
    {
        [SerializeField]
        protected AudioClip pickupClip;
        [SerializeField]
        protected AudioEvent pickupAudio;

        private Player Player => Player.player;
        private Vector3 PlayerPosition => Player.playerTransform.position;
        private bool isPulled;


        /// <summary>
        /// Starts the pull unless one is already running on this pickup.
        /// </summary>
        public void PickupAnimation()
        {
            if (isPulled) return;
            isPulled = true;
            StartCoroutine(PickupAnimationRoutine());
        }
        /// <summary>
        /// Overrides call this first so the pickup sound always plays.
        /// </summary>
        public virtual void DeliverPayload(Player player)
        {
            AudioMessageBus.InvokePlayAudioEvent(pickupAudio);
        }


        private IEnumerator PickupAnimationRoutine()
        {
            var originalPosition = transform.position;
            var distance = (originalPosition - PlayerPosition).magnitude;

            // Start and end are the polynomial coefficients; at distance 4, start is 4 and end 5.
            var start = 2f / distance * 8f;
            var end = start + 1f;
            // Farther pickups fly longer: at distance 2 it takes 0.5 s, at 42 it takes 1.5 s.
            var duration = .5f + (distance - 2) / 40;
            var ticker = new Ticker(duration);

            while (!ticker.Tick(Time.deltaTime))
            {
                var lerp = 1 - ticker.Remaining / duration;
                // f = end*t^3 - start*t^2 dips below zero first, so the item backs away before
                // flying in, and equals 1 at t = 1 since end - start is 1.
                var f = end * lerp * lerp * lerp - start * lerp * lerp;
                var positionVector = Vector3.LerpUnclamped(originalPosition, PlayerPosition, f);
                // Scale grows while f is negative during the back-off, capped at 2.5, and shrinks
                // to zero at the player.
                var scaleValue = Mathf.Clamp(1 - f, 0f, 2.5f);
                var scaleVector = new Vector3(scaleValue, scaleValue, scaleValue);

                // A zero distance makes start infinite and the curve NaN; the routine stops
                // without moving, hiding or delivering, and a later frame may pull again.
                if (float.IsNaN(positionVector.x) ||
                    float.IsNaN(positionVector.y) ||
                    float.IsNaN(positionVector.z) ||
                    float.IsNaN(scaleValue)
                )
                {
                    isPulled = false;
                    yield break;
                }
                
                transform.position = positionVector;
                transform.localScale = scaleVector;
                yield return null;
            }

            // Deactivating before delivery hands the object back for reuse; scale and pull are
            // reset so it spawns at full size and can be pulled again.
            gameObject.SetActive(false);
            transform.localScale = Vector3.one;
            isPulled = false;
            DeliverPayload(Player);
        }
    }
}
