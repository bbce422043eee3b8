using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		Engine.scenesInBuild = new[] { "Logo", "MMenu", "Desert", "SnowLand" };
		GameEnvironment.Instance.SceneManager = new SMSceneManager { Levels = new[] { "Desert", "SnowLand" } };
		GameObjective.ResetStaticVariable();
	}

	protected static void Run(float seconds)
	{
		for (var t = 0f; t < seconds - 0.01f; t += 0.1f)
		{
			Engine.Step(0.1f);
		}
	}

	protected static GameObject Add(string name, GameObject parent = null, params System.Type[] types)
	{
		var obj = new GameObject(name, types);
		obj.transform.SetParent(parent == null ? null : parent.transform);
		return obj;
	}
}
