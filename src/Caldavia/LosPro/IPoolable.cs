using UnityEngine;

namespace Caldavia.LosPro
{
	public interface IPoolable
	{
		GameObject gameObject { get; }
		Transform transform { get; }

		/// <summary>
		/// Called before the item goes back to its pool.
		/// </summary>
		void ResetStateForPool();
	}
}
