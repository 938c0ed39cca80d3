using UnityEngine;

namespace Audio
{
    /// <summary>A sound asset that the audio system plays when it is raised.</summary>
    public class AudioEvent : ScriptableObject { }
}
