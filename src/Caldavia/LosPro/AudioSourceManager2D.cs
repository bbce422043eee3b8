using UnityEngine;

namespace Caldavia.LosPro
{
	public class AudioSourceManager2D : AudioSourceManagerBase<AudioSourceManager2D>
	{
		protected override AudioSourceBehaviour CreateAudioSource(GameObject obj)
		{
			obj.AddComponent<CircleCollider2D>().isTrigger = true;
			return obj.AddComponent<AudioSourceBehaviour2D>();
		}

		protected override float GetRadius(AudioSourceBehaviour src)
		{
			return src.GetComponent<CircleCollider2D>().radius;
		}

		protected override void SetRadius(AudioSourceBehaviour src, float radius)
		{
			src.GetComponent<CircleCollider2D>().radius = radius;
		}
	}
}
