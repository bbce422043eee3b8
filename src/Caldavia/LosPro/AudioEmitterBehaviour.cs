/*
 * Periodically emits a pooled 3D audio source from this object's position, with hearing range
 * taken from the shared config.
 */
using UnityEngine;

namespace Caldavia.LosPro
{
    [AddComponentMenu("LosPro/Audio/Audio emitter 3D")]
    [HelpURL("http://docs.example/documentation/audio-emitter/")]
    public class AudioEmitterBehaviour : MonoBehaviour
    {
        public AudioEmitterConfig config = new AudioEmitterConfig();

        protected virtual void Awake()
        {
            // The first call comes after a random 0 to 1 second delay, which staggers emitters.
            // After that it repeats every emitInterval seconds, a value read only here.
            InvokeRepeating("EmitAudioSource", Random.value, config.emitInterval);
        }

        protected void OnEnable()
        {
            
        }


        public void EmitAudioSource()
        {
            // Scheduled calls keep firing while the component is inactive, so this check makes
            // those calls emit nothing.
            if (isActiveAndEnabled)
            {
                var src = AudioSourceManager.CreateAudioSourcePooled(transform.position, gameObject);
                src.maxGrowthSize = config.emitRange;
                src.Emit();
            }
        }
    }
}
