using UnityEngine;

namespace Caldavia.LosPro
{
	[RequireComponent(typeof(AudioSource))]
	[RequireComponent(typeof(AudioSourceTriggerHelperBehaviour))]
	[HelpURL("http://docs.example/documentation/audio-source/")]
	public class AudioSourceBehaviour : MonoBehaviour, IAudioSource, IPoolable
	{
		public float maxGrowthSize;

		public AudioSource audioSource
		{
			get { return GetComponent<AudioSource>(); }
		}

		public virtual void Emit()
		{
			if (AudioSourceManagerBase<AudioSourceManager>.instance.activeAudioSources.Contains(this))
			{
				Debug.LogWarning("Audio source has already been emitted! You can create a new audio source by using the AudioSourceManager.Get / Create methods", gameObject);
				return;
			}

			AudioSourceManager.AddAudioSource(this);
		}

		/// <summary>
		/// The volume falls from 1 at the centre to 0 at maxGrowthSize.
		/// </summary>
		public void OnListenerEnter(IListener listener)
		{
			var distance = Vector3.Distance(transform.position, listener.transform.position);
			var info = new AudioSourceInfo { audioSource = this, volume = Mathf.Max(0f, 1f - distance / maxGrowthSize) };
			foreach (var validator in listener.hearableValidators)
			{
				if (!validator.IsHearable(listener, this, info))
				{
					return;
				}
			}

			foreach (var callbacks in listener.gameObject.GetComponents<IListenerCallbacks>())
			{
				callbacks.OnHeardTarget(info);
			}
		}

		public virtual void ResetStateForPool()
		{

		}
	}
}
