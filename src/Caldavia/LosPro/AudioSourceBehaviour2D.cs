/*
 * A 2D audio source that registers itself with the AudioSourceManager2D singleton when emitted. It
 * refuses a second registration while it is still in the active list.
 */
using UnityEngine;

namespace Caldavia.LosPro
{
    [RequireComponent(typeof(AudioSource))]
    [RequireComponent(typeof(AudioSourceTriggerHelperBehaviour2D))]
    [HelpURL("http://docs.example/documentation/audio-source/")]
    public class AudioSourceBehaviour2D : AudioSourceBehaviour
    {
        public override void Emit()
        {
            // A source already in the active list only gets a warning, so it is never added twice.
            if (AudioSourceManagerBase<AudioSourceManager2D>.instance.activeAudioSources.Contains(this))
            {
                Debug.LogWarning("Audio source has already been emitted! You can create a new audio source by using the AudioSourceManager.Get / Create methods", gameObject);
                return;
            }

            AudioSourceManager2D.AddAudioSource(this);
        }
    }
}
