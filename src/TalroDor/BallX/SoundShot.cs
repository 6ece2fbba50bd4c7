using UnityEngine;

namespace TalroDor.BallX
{
    /// <summary>
    /// One sound playing; id names it for SoundManager.FindSound.
    /// </summary>
    public class SoundShot : MonoBehaviour
    {
        public string id;

        public AudioSource source;
    }
}
