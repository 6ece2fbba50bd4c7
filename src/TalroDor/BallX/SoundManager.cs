/*
 * Creates itself as a new object on the first GetInstance, then plays each clip on its own child
 * object, with an AudioSource wrapped in a SoundShot. Every shot is kept in one list: the mute
 * setter walks it to switch all sources at once, and FindSound searches it by id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.BallX
{
    /// <summary>
    /// Plays the game's sounds, each as a SoundShot under this object.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        private static SoundManager instance;
        public static SoundManager GetInstance()
        {
            if (instance == null)
            {
                instance = new GameObject("SoundManager").AddComponent<SoundManager>();
            }
            return instance;
        }

        private readonly List<SoundShot> _shots = new List<SoundShot>();
        private bool _mute;

        /// <summary>
        /// Mutes or unmutes every shot, those playing and those to come.
        /// </summary>
        public bool mute
        {
            get { return _mute; }
            set
            {
                _mute = value;
                foreach (SoundShot shot in _shots)
                {
                    shot.source.mute = value;
                }
            }
        }

        public bool FindSound(string id)
        {
            return _shots.Exists(shot => shot.id == id);
        }

        public SoundShot Play(AudioClip clip, bool loop)
        {
            GameObject go = new GameObject(clip.name);
            go.transform.SetParent(transform);
            SoundShot shot = go.AddComponent<SoundShot>();
            shot.source = go.AddComponent<AudioSource>();
            shot.source.clip = clip;
            shot.source.loop = loop;
            // A new shot takes the current mute state, so a sound started while muted stays
            // silent.
            shot.source.mute = _mute;
            shot.source.Play();
            // Kept in the list so that a later mute change also reaches this source.
            _shots.Add(shot);
            return shot;
        }
    }
}
