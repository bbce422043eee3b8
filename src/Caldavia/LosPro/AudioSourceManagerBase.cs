using System.Collections.Generic;
using UnityEngine;

namespace Caldavia.LosPro
{
	/// <summary>
	/// One manager of each type, made on first use. Emitted pulses grow each frame up to their maxGrowthSize and then
	/// go back to the pool.
	/// </summary>
	public abstract class AudioSourceManagerBase<T> : MonoBehaviour where T : AudioSourceManagerBase<T>
	{
		/// <summary>
		/// Units a second.
		/// </summary>
		private const float GrowthSpeed = 20f;

		private static T _instance;
		public List<AudioSourceBehaviour> activeAudioSources = new List<AudioSourceBehaviour>();
		private Pool<AudioSourceBehaviour> _pool;

		public static T instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}

				return _instance;
			}
		}

		protected void Awake()
		{
			var baseObject = new GameObject("AudioSource");
			baseObject.SetActive(false);
			_pool = new Pool<AudioSourceBehaviour>(CreateAudioSource(baseObject));
		}

		/// <summary>
		/// Adds the pulse and its trigger to the pool's base object.
		/// </summary>
		protected abstract AudioSourceBehaviour CreateAudioSource(GameObject obj);
		protected abstract float GetRadius(AudioSourceBehaviour src);
		protected abstract void SetRadius(AudioSourceBehaviour src, float radius);

		public static AudioSourceBehaviour CreateAudioSourcePooled(Vector3 position, GameObject emitter)
		{
			var src = instance._pool.Get();
			src.transform.position = position;
			instance.SetRadius(src, 0f);
			return src;
		}

		public static void AddAudioSource(AudioSourceBehaviour src)
		{
			instance.activeAudioSources.Add(src);
		}

		protected void Update()
		{
			foreach (var src in activeAudioSources.ToArray())
			{
				// Returned a frame after it is grown, so that its full size still reaches listeners.
				var radius = GetRadius(src);
				if (radius >= src.maxGrowthSize)
				{
					activeAudioSources.Remove(src);
					_pool.Destroy(src);
				}
				else
				{
					SetRadius(src, Mathf.Min(radius + GrowthSpeed * Time.deltaTime, src.maxGrowthSize));
				}
			}
		}
	}
}
