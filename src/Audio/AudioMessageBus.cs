/*
 * Relays audio events to play; with no subscriber, raising does nothing.
 */
using System;

namespace Audio
{
    public static class AudioMessageBus
    {
        public static event Action<AudioEvent> PlayAudioEvent;

        public static void InvokePlayAudioEvent(AudioEvent audioEvent) => PlayAudioEvent?.Invoke(audioEvent);
    }
}
