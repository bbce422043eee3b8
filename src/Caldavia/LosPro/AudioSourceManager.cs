using UnityEngine;

namespace Caldavia.LosPro
{
	public class AudioSourceManager : AudioSourceManagerBase<AudioSourceManager>
	{
		protected override AudioSourceBehaviour CreateAudioSource(GameObject obj)
		{
			obj.AddComponent<SphereCollider>().isTrigger = true;
			return obj.AddComponent<AudioSourceBehaviour>();
		}

		protected override float GetRadius(AudioSourceBehaviour src)
		{
			return src.GetComponent<SphereCollider>().radius;
		}

		protected override void SetRadius(AudioSourceBehaviour src, float radius)
		{
			src.GetComponent<SphereCollider>().radius = radius;
		}
	}
}
