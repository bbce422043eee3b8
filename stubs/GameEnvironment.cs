// Stand-in for the scene manager package: the game's levels in order and the player's progress through them, kept
// for the run. Its calls record progress only; the callers load the scenes themselves.
using System;
using System.Collections.Generic;

public enum SMLevelStatus
{
	Locked,
	Open,
	Visited,
	Done
}

public class GameEnvironment
{
	static GameEnvironment _instance;

	public static GameEnvironment Instance
	{
		get { return _instance ?? (_instance = new GameEnvironment()); }
	}

	public SMSceneManager SceneManager = new SMSceneManager();
}

public class SMSceneManager
{
	// The level ids in order, each a scene name; set by the host.
	public string[] Levels = new string[0];
	public readonly SMLevelProgress LevelProgress;

	public SMSceneManager()
	{
		LevelProgress = new SMLevelProgress(this);
	}

	public string GetNextLevelAfter(string levelId)
	{
		var index = Array.IndexOf(Levels, levelId);
		return index >= 0 && index + 1 < Levels.Length ? Levels[index + 1] : null;
	}

	public void LoadFirstLevel()
	{
		LoadLevel(Levels[0]);
	}

	public void LoadLevel(string levelId)
	{
		LevelProgress.CurrentLevelId = levelId;
		if (LevelProgress.GetLevelStatus(levelId) != SMLevelStatus.Done)
		{
			LevelProgress.statuses[levelId] = SMLevelStatus.Visited;
		}
	}

	// After the last level the current level stays.
	public void LoadNextLevel()
	{
		var current = LevelProgress.CurrentLevelId;
		LevelProgress.statuses[current] = SMLevelStatus.Done;
		var next = GetNextLevelAfter(current);
		if (next != null)
		{
			LevelProgress.CurrentLevelId = next;
			if (LevelProgress.GetLevelStatus(next) == SMLevelStatus.Locked)
			{
				LevelProgress.statuses[next] = SMLevelStatus.Open;
			}
		}
	}
}

public class SMLevelProgress
{
	readonly SMSceneManager _manager;
	internal readonly Dictionary<string, SMLevelStatus> statuses = new Dictionary<string, SMLevelStatus>();

	internal SMLevelProgress(SMSceneManager manager)
	{
		_manager = manager;
	}

	public string CurrentLevelId { get; internal set; }

	// The first level starts Open, the others Locked.
	public SMLevelStatus GetLevelStatus(string levelId)
	{
		SMLevelStatus status;
		if (statuses.TryGetValue(levelId, out status))
		{
			return status;
		}
		return levelId == _manager.Levels[0] ? SMLevelStatus.Open : SMLevelStatus.Locked;
	}
}
