using UnityEngine;

namespace Caldavia.LosPro
{
	public interface IListener
	{
		ListenerConfiguration config { get; }
		Transform transform { get; }
		GameObject gameObject { get; }

		/// <summary>
		/// A sound is heard only when every validator finds it hearable.
		/// </summary>
		IAudioSourceHearableValidator[] hearableValidators { get; }
	}

	public interface IListenerCallbacks
	{
		void OnHeardTarget(AudioSourceInfo info);
	}

	public interface IAudioSource
	{
		Transform transform { get; }
		GameObject gameObject { get; }
	}

	public interface IAudioSourceHearableValidator
	{
		bool IsHearable(IListener listener, IAudioSource source, AudioSourceInfo info);
	}

	public struct AudioSourceInfo
	{
		/// <summary>
		/// The pulse that was heard.
		/// </summary>
		public AudioSourceBehaviour audioSource;
		public float volume;
	}
}
