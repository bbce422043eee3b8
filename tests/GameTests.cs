/*
 * Scenario tests for the game's scripts. Each test builds with Add the objects a scene would hold,
 * advances the clock with Engine.Step or Run, and checks scene names, which objects are active,
 * and static game state. Level builds the pause, radar, loading and objective objects that GameUI
 * and GameObjective work with. Zone builds a damageable objective with hidden explosion and fire
 * children. The SceneTest constructor resets the engine, the build list (Logo, MMenu, Desert,
 * SnowLand) and the level list (Desert, SnowLand), so each test starts from the same state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
	/// <summary>
	/// Level sets this so tests can reach the objective's panels and its enabled flag.
	/// </summary>
	GameObjective objective;
	GameObject pauseMenu;

	// A level's objects, as its scene holds them.
	GameUI Level()
	{
		pauseMenu = Add("PauseMenu");
		// Starts hidden; the pause test expects PausedGame to show it and ResumeGame to hide it
		// again.
		pauseMenu.SetActive(false);
		var paused = Add("PausedUI");
		paused.tag = "PausedUI";
		paused.AddComponent<GamePlay>().PausePanel = pauseMenu;
		Add("Radar", null, typeof(Canvas));
		var canvas = Add("LoadingCanvas", null, typeof(Canvas), typeof(CanvasScaler));
		// Starts disabled so NextLevelLoadsWithTheBar can see LoadNextLevel turn it on.
		canvas.GetComponent<Canvas>().enabled = false;
		// A child of the loading canvas. The bar tests read its fillAmount and its z rotation.
		Add("LoadingImage", canvas, typeof(RectTransform), typeof(Image));
		var controller = Add("GameController");
		objective = controller.AddComponent<GameObjective>();
		objective.LevelCompletePanel = Add("LevelComplete");
		objective.ObjectiveClearMessage = Add("ObjectiveCleared");
		// Both panels start inactive so the objective test can see them turn on.
		objective.LevelCompletePanel.SetActive(false);
		objective.ObjectiveClearMessage.SetActive(false);
		return controller.AddComponent<GameUI>();
	}

	HealthSystem Zone()
	{
		var zone = Add("Zone", null, typeof(MeshRenderer), typeof(MapMarker)).AddComponent<HealthSystem>();
		// Twenty health means the objective test's first 10-point hit leaves the zone standing and
		// the second destroys it.
		zone.health = 20f;
		zone.explosion = Add("Explosion", zone.gameObject);
		zone.fire = Add("Fire", zone.gameObject);
		// Hidden until the zone is destroyed. The objective test asserts they turn on then.
		zone.explosion.SetActive(false);
		zone.fire.SetActive(false);
		return zone;
	}

	[Fact]
	public void LogoLoadsItsSceneAfterThreeSeconds()
	{
		Add("Logo").AddComponent<LogoScreen>().levelName = "MMenu";
		// Run(3f) takes thirty 0.1 s steps, so at three seconds the scene must still be unloaded;
		// the next two steps must bring MMenu.
		Run(3f);
		Assert.Null(SceneManager.GetActiveScene().name);
		Run(0.2f);
		Assert.Equal("MMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MenuMusicPlaysAndStaysUnlessAMusicCameraExists()
	{
		var camera = Add("MMainCamera", null, typeof(AudioSource));
		// Disabled first, so the assert below shows that adding MainMenuMusic turns the source on.
		camera.GetComponent<AudioSource>().enabled = false;
		camera.AddComponent<MainMenuMusic>();
		Assert.True(camera.GetComponent<AudioSource>().enabled);
		SceneManager.LoadScene("Desert");
		Engine.Step(0.1f);
		// The camera must survive the load of another scene.
		Assert.False(camera == null);

		Add("MusicCamera");
		var copy = Add("MMainCamera");
		copy.AddComponent<MainMenuMusic>();
		// With a MusicCamera present, a newly added menu camera is expected to remove itself at
		// once.
		Assert.True(copy == null);
	}

	/// <summary>
	/// An empty saved SoundValue must restore full volume (1); a saved "0.5" restores 0.5.
	/// </summary>
	[Theory]
	[InlineData("", 1f)]
	[InlineData("0.5", 0.5f)]
	public void PauseMutesAndHidesAndResumeUndoesIt(string savedVolume, float volume)
	{
		var ui = Level();
		Engine.Step(0.1f);
		PlayerPrefs.SetString("SoundValue", savedVolume);
		// Pausing is expected to set the static flag, show the menu, disable the objective, mute
		// the listener and hide the radar canvas.
		ui.PausedGame();
		Assert.True(GameObjective.PausedGamePlay);
		Assert.True(pauseMenu.activeSelf);
		Assert.False(objective.enabled);
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(GameObject.Find("Radar").GetComponent<Canvas>().enabled);

		ui.ResumeGame();
		Assert.False(GameObjective.PausedGamePlay);
		Assert.False(pauseMenu.activeSelf);
		Assert.True(objective.enabled);
		Assert.Equal(volume, AudioListener.volume);
		Assert.True(GameObject.Find("Radar").GetComponent<Canvas>().enabled);
	}

	[Fact]
	public void RestartMenuLevelAndQuit()
	{
		SceneManager.LoadScene("Desert");
		Engine.Step(0.1f);
		// Level is built after the load takes effect, because a scene change is expected to
		// destroy these objects, as the ui == null check after the restart shows.
		var ui = Level();
		GameObjective.ObjectiveWantToComplete = 1;
		ui.RestartGame();
		// Restarting must clear the objective counter set just above.
		Assert.Equal(0, GameObjective.ObjectiveWantToComplete);
		Engine.Step(0.1f);
		Assert.Equal("Desert", SceneManager.GetActiveScene().name);
		Assert.True(ui == null);

		ui = Level();
		ui.ReturnToMenu();
		Engine.Step(0.1f);
		Assert.Equal("MMenu", SceneManager.GetActiveScene().name);
		ui = Level();
		ui.LoadLevel("SnowLand");
		Engine.Step(0.1f);
		Assert.Equal("SnowLand", SceneManager.GetActiveScene().name);
		ui = Level();
		// The named scene is loaded, not the next one in the level list.
		ui.MoveToNextLevel("Desert");
		Engine.Step(0.1f);
		Assert.Equal("Desert", SceneManager.GetActiveScene().name);
		ui.ExitGame();
		// ExitGame is checked through the flag that Application.Quit sets.
		Assert.True(Application.quitRequested);
	}

	[Theory]
	[InlineData("Desert", "SnowLand")]
	[InlineData("SnowLand", "MMenu")]
	public void NextLevelLoadsWithTheBar(string level, string next)
	{
		SceneManager.LoadScene(level);
		Engine.Step(0.1f);
		// Records the level as current, so LoadNextLevel knows where it stands and can mark it
		// Done.
		GameEnvironment.Instance.SceneManager.LoadLevel(level);
		var ui = Level();
		var bar = GameObject.Find("LoadingImage").GetComponent<Image>();
		ui.LoadNextLevel();
		Assert.True(GameObject.Find("LoadingCanvas").GetComponent<Canvas>().enabled);
		Assert.True(GameObject.Find("LoadingCanvas").GetComponent<CanvasScaler>().enabled);
		Assert.Equal(SMLevelStatus.Done, GameEnvironment.Instance.SceneManager.LevelProgress.GetLevelStatus(level));
		Engine.Step(0.1f);
		Engine.Step(0.1f);
		// Two steps in, the test expects a third of the bar filled and the image turned 135
		// degrees about z.
		Assert.Equal(1f / 3f, bar.fillAmount, 3);
		Assert.Equal(135f, bar.transform.rotation.eulerAngles.z);
		Run(0.3f);
		Assert.Equal(next, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LastLevelReplaysSnowLandOnlyWhenNotVisited()
	{
		SceneManager.LoadScene("SnowLand");
		Engine.Step(0.1f);
		// The manager is moved through its first and next level before LoadLastLevel is called.
		GameEnvironment.Instance.SceneManager.LoadFirstLevel();
		GameEnvironment.Instance.SceneManager.LoadNextLevel();
		Level().LoadLastLevel();
		Run(0.5f);
		Assert.Equal("SnowLand", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void DestroyedZonesCountAsObjectivesUntilTheLevelCompletes()
	{
		Level();
		// Expected to be gone once the first objective clears.
		Add("ArrowConvas");
		var first = Zone();
		var second = Zone();
		Engine.Step(0.1f);
		// One step lets both zones register as objectives.
		Assert.Equal(2, GameObjective.NumberOfObjectiveInScene);

		first.EnemyDamage(10f);
		Assert.False(first.explosion.activeSelf);
		first.EnemyDamage(10f);
		Assert.True(first.explosion.activeSelf);
		Assert.True(first.fire.activeSelf);
		Assert.Equal(Color.black, first.GetComponent<MeshRenderer>().material.color);
		Assert.Null(first.GetComponent<MapMarker>());
		Assert.True(GameObjective.SecondObjective);
		Assert.Null(GameObject.Find("ArrowConvas"));
		Assert.True(objective.ObjectiveClearMessage.activeSelf);
		// A hit on an already destroyed zone must leave the counter at 1 and must not complete the
		// level.
		first.EnemyDamage(10f);
		Assert.Equal(1, GameObjective.ObjectiveWantToComplete);
		Assert.False(objective.LevelCompletePanel.activeSelf);

		// The second zone falls to a single 20-point hit, and with both objectives done the
		// level-complete panel shows.
		second.EnemyDamage(20f);
		Assert.True(objective.LevelCompletePanel.activeSelf);
	}

	[Fact]
	public void RocketLeavesAnEffectAndIsDestroyedOnATank()
	{
		var prefabs = Add("Prefabs");
		// The parent is inactive, so the effect template never shows itself; the test expects a
		// copy of it.
		prefabs.SetActive(false);
		var effect = Add("Effect", prefabs);
		var wall = Add("Wall", null, typeof(SphereCollider));
		var rocket = Add("Rocket", null, typeof(Rigidbody), typeof(SphereCollider));
		rocket.AddComponent<MGERocketCollision>().createThis = effect;
		// Each sphere has radius 0.5, so the centres 0.5 apart overlap (0.5 < 1.0) and the rocket
		// hits the wall on the first step.
		rocket.transform.position = new Vector3(0.5f, 0f, 0f);
		Engine.Step(0.1f);
		// Hitting a non-tank removes only the rocket's Rigidbody and keeps the rocket.
		Assert.Null(rocket.GetComponent<Rigidbody>());
		Assert.False(rocket == null);
		var copy = GameObject.Find("Effect");
		// The copy is unparented and placed at the rocket's x of 0.5.
		Assert.Null(copy.transform.parent);
		Assert.Equal(0.5f, copy.transform.position.x);
		Run(3.1f);
		Assert.True(copy == null);

		Add("MainCamera").tag = "MainCamera";
		var tank = Add("Tank", null, typeof(Rigidbody), typeof(SphereCollider));
		tank.tag = "Tank";
		tank.transform.position = new Vector3(5f, 0f, 0f);
		// Again 0.5 apart, now with a tank tagged Tank, so the rocket itself must be destroyed.
		rocket.transform.position = new Vector3(5.5f, 0f, 0f);
		Engine.Step(0.1f);
		Assert.True(rocket == null);
	}

	[Fact]
	public void LevelButtonsAreClickableUnlessLocked()
	{
		GameEnvironment.Instance.SceneManager.Levels = new[] { "Desert", "Forest", "SnowLand" };
		// With three levels, the first and next calls reach Desert and Forest but not SnowLand.
		GameEnvironment.Instance.SceneManager.LoadFirstLevel();
		GameEnvironment.Instance.SceneManager.LoadNextLevel();
		var buttons = new[] { "Desert", "Forest", "SnowLand" }.Select(n => Add(n, null, typeof(Button))).ToArray();
		foreach (var button in buttons)
		{
			// Set opposite to the expected result, so the test proves the script both enables and
			// disables buttons.
			button.GetComponent<Button>().interactable = button.name == "SnowLand";
		}
		Add("Menu").AddComponent<LevelProgressStatus>().levelButtons = buttons;
		Engine.Step(0.1f);
		Assert.Equal(new[] { true, true, false }, buttons.Select(b => b.GetComponent<Button>().interactable));
	}

	[Theory]
	[InlineData("SnowLand", false, "SnowLand")]
	[InlineData("PlayBtn", true, "Desert")]
	public void ClickedLevelLoadsWithTheBarAndIsRecorded(string clicked, bool firstLaunch, string level)
	{
		Add("BG");
		Add("BackBtn");
		var loading = Add("Loading");
		loading.SetActive(false);
		var selection = Add("Menu").AddComponent<LevelSelectionUI>();
		selection.LoadingScene = loading;
		selection.LoadingBar = Add("Bar", loading, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
		// The clicked object's name is what the selection reads to choose the level.
		EventSystem.current.currentSelectedGameObject = Add(clicked);
		if (firstLaunch)
		{
			selection.LoadFirstLevel();
		}
		else
		{
			selection.LoadNextLevel();
		}
		Assert.Null(GameObject.Find("BG"));
		Assert.Null(GameObject.Find("BackBtn"));
		Assert.True(loading.activeSelf);
		// The level is recorded as current and Visited before the load finishes.
		Assert.Equal(level, GameEnvironment.Instance.SceneManager.LevelProgress.CurrentLevelId);
		Assert.Equal(SMLevelStatus.Visited, GameEnvironment.Instance.SceneManager.LevelProgress.GetLevelStatus(level));
		Run(0.2f);
		Assert.Equal(1f / 3f, selection.LoadingBar.fillAmount, 3);
		Run(0.2f);
		Assert.Equal(level, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void SpinnersTurnAndTheLoaderLoadsBuildIndexOne()
	{
		var loading = Add("Loading");
		loading.SetActive(false);
		var bar = Add("Bar", null, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
		var rotation = Add("Spinner").AddComponent<ImageRotation>();
		rotation.LoadingBar = bar;
		rotation.zRoation = 10;
		Engine.Step(0.1f);
		// One step turns the bar by zRoation, 10 degrees.
		Assert.Equal(10f, bar.transform.rotation.eulerAngles.z);

		Object.Destroy(rotation);
		var loader = Add("Loader").AddComponent<LevelLoader>();
		loader.LoadingScene = loading;
		loader.LoadingBar = bar;
		loader.LoadLevel();
		Assert.True(loading.activeSelf);
		Run(0.4f);
		// Build index one is MMenu in the list that SceneTest sets.
		Assert.Equal("MMenu", SceneManager.GetActiveScene().name);
	}
}
