using UnityEngine;

namespace Caldavia.LosPro
{
	public static class LosUtility
	{
		public static float time
		{
			get { return Time.time; }
		}

		/// <summary>
		/// True when the hit object is the target or one of its children.
		/// </summary>
		public static bool IsValidTarget(GameObject target, GameObject hitObject)
		{
			for (var t = hitObject.transform; t != null; t = t.parent)
			{
				if (t.gameObject == target)
				{
					return true;
				}
			}

			return false;
		}
	}

	public static class LosDebugUtility
	{
		/// <summary>
		/// A clear line in color; a blocked one in color up to the hit point and in blockedColor after it.
		/// </summary>
		public static void DrawDebugLine(GameObject source, GameObject hitObject, GameObject target, Vector3 from, Vector3 hitPoint, Vector3 to, Color color, Color blockedColor, float duration)
		{
			if (LosUtility.IsValidTarget(target, hitObject))
			{
				Debug.DrawLine(from, to, color, duration);
			}
			else
			{
				Debug.DrawLine(from, hitPoint, color, duration);
				Debug.DrawLine(hitPoint, to, blockedColor, duration);
			}
		}
	}
}
