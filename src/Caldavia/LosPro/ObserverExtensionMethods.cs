/*
 * Lets an observer ask whether a target is in range by handing the check to the target itself.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Caldavia.LosPro
{
	public static class ObserverExtensionMethods
	{
		public static bool IsTargetInRange(this IObserver observer, ISightTarget target)
		{
			return target.IsInRangeOfObserver(observer);
		}
	}
}
