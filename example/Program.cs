// The start: does the engine's part. It sets the build's scene list, lays out each scene's objects when it loads and
// plays the game once through a frame at a time, as a player would.
using System;
using System.Linq;
using Caldavia.LosPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	static readonly string[] Levels = { "Desert", "SnowLand" };
	static GameObject[] levelButtons;
	static LevelSelectionUI levelSelection;
	static LevelLoader levelLoader;
	static GameUI gameUI;
	static HealthSystem[] zones;
	static GameObject levelComplete;
	static GameObject rocket;
	static ListenerBehaviour2D listener;
	static int loads;

	public static int Main()
	{
		Engine.scenesInBuild = new[] { "Logo", "MMenu" }.Concat(Levels).ToArray();
		GameEnvironment.Instance.SceneManager.Levels = Levels;
		SceneManager.sceneLoaded += Layout;
		SceneManager.LoadScene("Logo");
		Engine.Step(0.1f);

		RunUntil("MMenu");
		SayMusic();
		Engine.Step(0.1f);
		SayButtons();
		EventSystem.current.currentSelectedGameObject = levelButtons[0];
		levelSelection.LoadFirstLevel();
		RunUntil(Levels[0]);

		Engine.Step(0.1f);
		Say("objectives in scene: " + GameObjective.NumberOfObjectiveInScene);
		gameUI.PausedGame();
		SayPause("paused");
		gameUI.ResumeGame();
		SayPause("resumed");
		rocket.transform.position = new Vector3(0f, 0f, 9f);
		Engine.Step(0.1f);
		Say("rocket hit the tank: rocket gone " + (rocket == null) + ", explosions " + GameObject.FindGameObjectsWithTag("Effect").Length);
		Run(3f);
		Say("3 s later, explosions " + GameObject.FindGameObjectsWithTag("Effect").Length);
		for (var i = 0; i < 30 && listener.lastHeardAudioSource == null; i++)
		{
			Engine.Step(0.1f);
		}
		Say("listener heard a pulse at volume " + listener.lastHeardAudioSource.Value.volume);
		PlayLevel();

		RunUntil("SnowLand");
		Engine.Step(0.1f);
		PlayLevel();
		RunUntil("MMenu");
		Engine.Step(0.1f);
		SayButtons();
		SayMusic();
		levelLoader.LoadLevel();
		RunUntil("MMenu");
		SayMusic();
		gameUI.ExitGame();
		Say("quit: " + Application.quitRequested);
		return Application.quitRequested ? 0 : 1;
	}

	static void PlayLevel()
	{
		foreach (var zone in zones)
		{
			while (zone.health > 0)
			{
				zone.EnemyDamage(10f);
			}
			Say("zone " + zone.gameObject.name + " destroyed: objectives " + GameObjective.ObjectiveWantToComplete + " of " + GameObjective.NumberOfObjectiveInScene + ", level complete " + levelComplete.activeSelf);
		}
		gameUI.LoadNextLevel();
		var status = GameEnvironment.Instance.SceneManager.LevelProgress;
		Say("next level: current " + status.CurrentLevelId + " (" + status.GetLevelStatus(status.CurrentLevelId) + ")");
	}

	static void Say(string text)
	{
		Console.WriteLine("[" + SceneManager.GetActiveScene().name + " " + Time.time.ToString("0.0") + "s] " + text);
	}

	static void SayButtons()
	{
		Say("level buttons: " + string.Join(", ", levelButtons.Select(b => b.name + " " + GameEnvironment.Instance.SceneManager.LevelProgress.GetLevelStatus(b.name) + (b.GetComponent<Button>().interactable ? " clickable" : " locked"))));
	}

	static void SayMusic()
	{
		Say("music playing on " + GameObject.FindObjectsOfType<AudioSource>().Count(a => a.enabled) + " object(s)");
	}

	static void SayPause(string what)
	{
		Say(what + ": volume " + AudioListener.volume + ", pause menu " + (GameObject.Find("PauseMenu") != null) + ", objective on " + GameObject.Find("GameController").GetComponent<GameObjective>().enabled + ", radar " + GameObject.Find("Radar").GetComponent<Canvas>().enabled);
	}

	static void Run(float seconds)
	{
		for (var t = 0f; t < seconds; t += 0.1f)
		{
			Engine.Step(0.1f);
		}
	}

	static void RunUntil(string scene)
	{
		var before = loads;
		while (loads == before)
		{
			var bar = GameObject.Find("LoadingBar") ?? GameObject.Find("LoadingImage");
			if (bar != null)
			{
				Say("loading bar " + bar.GetComponent<Image>().fillAmount.ToString("0.00") + ", turned " + bar.transform.rotation.eulerAngles.z);
			}
			Engine.Step(0.1f);
		}
		if (SceneManager.GetActiveScene().name != scene)
		{
			throw new InvalidOperationException("expected " + scene);
		}
	}

	static GameObject Add(string name, GameObject parent = null, params Type[] types)
	{
		var obj = new GameObject(name, types);
		if (parent != null)
		{
			obj.transform.SetParent(parent.transform);
		}
		return obj;
	}

	static void Layout(Scene scene)
	{
		loads++;
		Say("scene loaded");
		if (scene.name == "Logo")
		{
			Add("Logo").AddComponent<LogoScreen>().levelName = "MMenu";
		}
		else if (scene.name == "MMenu")
		{
			var camera = Add("MMainCamera", null, typeof(AudioSource));
			camera.GetComponent<AudioSource>().enabled = false;
			camera.AddComponent<MainMenuMusic>();
			var background = Add("BG");
			Add("BackBtn");
			levelButtons = Levels.Select(l => Add(l, background, typeof(Button))).ToArray();
			foreach (var button in levelButtons)
			{
				button.tag = "LevelButton";
			}
			var loading = Add("LoadingScreen");
			loading.SetActive(false);
			var bar = Add("LoadingBar", loading, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
			var rotation = loading.AddComponent<ImageRotation>();
			rotation.LoadingBar = bar;
			rotation.zRoation = 10;
			var menu = Add("Menu");
			levelSelection = menu.AddComponent<LevelSelectionUI>();
			levelSelection.LoadingScene = loading;
			levelSelection.LoadingBar = bar;
			menu.AddComponent<LevelProgressStatus>().levelButtons = levelButtons;
			levelLoader = menu.AddComponent<LevelLoader>();
			levelLoader.LoadingScene = loading;
			levelLoader.LoadingBar = bar;
			levelLoader.zRoation = 5;
			gameUI = menu.AddComponent<GameUI>();
		}
		else
		{
			var prefabs = Add("Prefabs");
			prefabs.SetActive(false);
			var explosion = Add("Explosion", prefabs);
			explosion.tag = "Effect";
			Add("MainCamera").tag = "MainCamera";
			var tank = Add("Tank", null, typeof(SphereCollider));
			tank.tag = "Tank";
			tank.transform.position = new Vector3(0f, 0f, 10f);
			rocket = Add("Rocket", null, typeof(Rigidbody), typeof(SphereCollider));
			rocket.AddComponent<MGERocketCollision>().createThis = explosion;
			Add("Radar", null, typeof(Canvas));
			var pauseMenu = Add("PauseMenu");
			pauseMenu.SetActive(false);
			var paused = Add("PausedUI");
			paused.tag = "PausedUI";
			paused.AddComponent<GamePlay>().PausePanel = pauseMenu;
			var loadingCanvas = Add("LoadingCanvas", null, typeof(Canvas), typeof(CanvasScaler));
			loadingCanvas.GetComponent<Canvas>().enabled = false;
			loadingCanvas.GetComponent<CanvasScaler>().enabled = false;
			Add("LoadingBar", loadingCanvas, typeof(RectTransform), typeof(Image)).name = "LoadingImage";
			var controller = Add("GameController");
			var objective = controller.AddComponent<GameObjective>();
			levelComplete = objective.LevelCompletePanel = Add("LevelComplete");
			objective.ObjectiveClearMessage = Add("ObjectiveCleared");
			levelComplete.SetActive(false);
			objective.ObjectiveClearMessage.SetActive(false);
			gameUI = controller.AddComponent<GameUI>();
			zones = new[] { "North", "South" }.Select(n =>
			{
				var zone = Add(n, null, typeof(MeshRenderer), typeof(MapMarker)).AddComponent<HealthSystem>();
				zone.health = 20f;
				zone.explosion = Add("ZoneExplosion", zone.gameObject);
				zone.fire = Add("ZoneFire", zone.gameObject);
				zone.explosion.SetActive(false);
				zone.fire.SetActive(false);
				Add("ArrowConvas", zone.gameObject);
				return zone;
			}).ToArray();
			Add("Emitter").AddComponent<AudioEmitterBehaviour2D>();
			listener = Add("Listener", null, typeof(CircleCollider2D)).AddComponent<ListenerBehaviour2D>();
			listener.transform.position = new Vector3(4f, 0f);
			listener.config.debug = true;
		}
	}
}
