using UnityEngine;

namespace Caldavia.LosPro
{
	/// <summary>
	///  Can be used to store special settings for a target (should be put on the target gameObject).
	/// </summary>
	[RequireInterface(typeof (ISightTarget))]
	public class SightTargetAggroBehaviour : MonoBehaviour
	{
		/// <summary>
		/// Aggro for normal conditions.
		/// </summary>
		public SightTargetAggroConfiguration aggroConfig = new SightTargetAggroConfiguration();
	}


	/// <summary>
	/// Serializable so Unity saves these values and shows them in the inspector of the behaviour
	/// that holds them.
	/// </summary>
	[System.Serializable]
	public class SightTargetAggroConfiguration
	{
		public float defaultAggro = 20f;
		public float aggroMultiplier = 1f;
	}
}
