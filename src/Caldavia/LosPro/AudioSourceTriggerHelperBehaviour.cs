using UnityEngine;

namespace Caldavia.LosPro
{
	public class AudioSourceTriggerHelperBehaviour : MonoBehaviour
	{
		protected virtual void OnTriggerEnter(Collider col)
		{
			OnTargetEnter(col.gameObject);
		}

		/// <summary>
		/// Hands a listener that the trigger reached to the pulse on this object.
		/// </summary>
		protected void OnTargetEnter(GameObject obj)
		{
			var listener = obj.GetComponent<IListener>();
			if (listener != null)
			{
				GetComponent<AudioSourceBehaviour>().OnListenerEnter(listener);
			}
		}
	}
}
