namespace Caldavia.LosPro
{
	public interface IObserver
	{
	}

	public interface ISightTarget
	{
		bool IsInRangeOfObserver(IObserver observer);
	}

	public interface IObserverCallbacks
	{
		void OnTargetCameIntoRange(SightTargetInfo info);
		void OnTargetWentOutOfRange(SightTargetInfo info);
		void OnTargetDestroyed(SightTargetInfo info);
		void OnTryingToDetectTarget(SightTargetInfo info);
		void OnDetectingTarget(SightTargetInfo info);
		void OnDetectedTarget(SightTargetInfo info);
		void OnStopDetectingTarget(SightTargetInfo info);
		void OnUnDetectedTarget(SightTargetInfo info);
	}

	public struct SightTargetInfo
	{
		public ISightTarget target;
	}

	/// <summary>
	/// The observer's sight settings.
	/// </summary>
	[System.Serializable]
	public class SightConfiguration
	{
	}
}
