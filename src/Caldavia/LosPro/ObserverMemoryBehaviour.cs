/*
 * Records, for one observer, when each target was last detected. The entry is stamped with
 * LosUtility.time when a detection completes and removed when the target is destroyed. A
 * once-per-second sweep drops entries older than rememberTargetsForSeconds. The other callbacks do
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Caldavia.LosPro
{
	/// <summary>
	///  Picks up events when a target is seen (should be put on the observers object).
	/// </summary>
	[RequireInterface(typeof(IObserver))]
	public class ObserverMemoryBehaviour : MonoBehaviour, IObserverCallbacks
	{
		public Dictionary<ISightTarget, float> memoryDict = new Dictionary<ISightTarget, float>();
		public float rememberTargetsForSeconds = 10f;

		protected void Awake()
		{
			// The random first delay, under one second, staggers the sweeps of many observers so
			// they do not all run in the same frame.
			InvokeRepeating("CleanHistory", Random.value, 1f);
		}

		public void CleanHistory()
		{
			// Preallocate static var
			_removalList.Clear();

			// Add all old targets to the removal list
			foreach (var pair in memoryDict)
			{
				// Example: with the default 10 second window, an entry stamped at time 5 is
				// removed on the first sweep after time 15.
				if (LosUtility.time > pair.Value + rememberTargetsForSeconds)
				{
					_removalList.Add(pair.Key);
				}
			}


			// Removal happens in a separate loop because a dictionary cannot be changed while it
			// is being enumerated.
			foreach (var target in _removalList)
			{
				memoryDict.Remove(target);
			}
		}


		public void OnTargetCameIntoRange(SightTargetInfo info)
		{

		}

		public void OnTargetWentOutOfRange(SightTargetInfo info)
		{

		}

		public void OnTargetDestroyed(SightTargetInfo info)
		{
			memoryDict.Remove(info.target);
		}

		public void OnTryingToDetectTarget(SightTargetInfo info)
		{

		}

		public void OnDetectingTarget(SightTargetInfo info)
		{

		}

		public void OnDetectedTarget(SightTargetInfo info)
		{
			memoryDict[info.target] = LosUtility.time;
		}

		public void OnStopDetectingTarget(SightTargetInfo info)
		{

		}

		public void OnUnDetectedTarget(SightTargetInfo info)
		{

		}

		private static List<ISightTarget> _removalList = new List<ISightTarget>(4);
	}
}
