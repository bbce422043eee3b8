/*
 * A 2D listener that records the last audio source it heard and can log it. Awake fills the
 * hearable-validator array through the virtual SetAudioSourceHearableValidator, which here leaves
 * it empty, so subclasses supply validators by overriding that method. The IPoolable members
 * return this component's own GameObject and Transform.
 */
using UnityEngine;

namespace Caldavia.LosPro
{
    [RequireComponent(typeof(Rigidbody2D))]
    [AddComponentMenu("LosPro/Audio/Listener 2D")]
    public class ListenerBehaviour2D : MonoBehaviour, IListener, IPoolable, IListenerCallbacks
    {
        [SerializeField]
        private ListenerConfiguration _config = new ListenerConfiguration();

        public ListenerConfiguration config
        {
            get { return _config; }
            set { _config = value; }
        }

        /// <summary>
        /// Starts as an empty array, so reading it before Awake yields no validators rather than
        /// null.
        /// </summary>
        private IAudioSourceHearableValidator[] _hearableValidators = new IAudioSourceHearableValidator[0];
        public IAudioSourceHearableValidator[] hearableValidators
        {
            get { return _hearableValidators; }
        }

        /// <summary>
        /// Null until OnHeardTarget first runs, and each later call overwrites it.
        /// </summary>
        public AudioSourceInfo? lastHeardAudioSource { get; protected set; }


        protected virtual void Awake()
        {
            SetAudioSourceHearableValidator();
        }

        protected virtual void SetAudioSourceHearableValidator()
        {
            _hearableValidators = new IAudioSourceHearableValidator[0];
        }

        public void OnHeardTarget(AudioSourceInfo info)
        {
            lastHeardAudioSource = info;

            if (config.debug)
            {
                // The log names the heard clip and its volume and is attached to the source's
                // GameObject.
                Debug.Log("<color=green>Heard target " + info.audioSource.audioSource.clip + " (volume: " + info.volume + ")</color>", info.audioSource.gameObject);
            }
        }

        public virtual void ResetStateForPool()
        {
            
        }

        GameObject IPoolable.gameObject
        {
            get { return gameObject; }
        }

        Transform IPoolable.transform
        {
            get { return transform; }
        }
    }
}
