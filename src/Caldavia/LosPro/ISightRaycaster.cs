using UnityEngine;

namespace Caldavia.LosPro
{
	public interface ISightRaycaster
	{
		/// <summary>
		/// True when something between from and to is hit.
		/// </summary>
		bool Linecast(Vector3 from, Vector3 to, out RaycastHit hit, LayerMask mask);
	}

	public struct RaycastHit
	{
		public GameObject gameObject;
		public Vector3 point;
		public Vector3 normal;
	}
}
