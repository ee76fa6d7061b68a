/*
 * Drives level1 through the frame loop and checks movement, attacks, crow strikes, deaths, level
 * change, healing, health bars, spawning, the story display and the menu buttons. xUnit builds a
 * new instance for each case. Its constructor resets the static defeat counter and input, reloads
 * level1, and runs one frame so every script has had Awake and Start. Cases then set positions,
 * health or keys directly and step frames, reading results from component fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is shared, so all cases run one after another in this class.
public class Level1Tests
{
	readonly Player player;
	readonly Crow crow;

	public Level1Tests()
	{
		SceneManager.sceneLoaded = Level1.Build;
		Tracker.enemysDefeated = 0;
		Input.axes.Clear();
		Input.keys.Clear();
		SceneManager.LoadScene("level1");
		Engine.Frame();
		player = Engine.Running<Player>()[0];
		// The first crow is the one placed at (8, 0), because the prefab crow was removed from the
		// scene.
		crow = Engine.Running<Crow>()[0];
	}

	/// <summary>
	/// Reads the x scale of the health bar Image that Level1 puts on the player and on each crow.
	/// </summary>
	static float Bar(Component c) => c.GetComponent<Image>().rectTransform.localScale.x;

	static void Place(Component c, float x, float y) => c.transform.position = new Vector3(x, y);

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	[Fact]
	public void HeldKeysMoveThePlayerEachPhysicsFrame()
	{
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = -1;
		Frames(3);
		Assert.Equal(1f, player.transform.position.x);
		Assert.Equal(-1f, player.transform.position.y);
		Assert.NotEqual(0f, player.GetComponent<Animator>().parameters["Speed"]);
	}

	[Fact]
	public void ClickHurtsACrowInsideTheHitboxOnly()
	{
		Animator animator = player.GetComponent<Animator>();
		// The first click lands with the crow at distance 8, outside the hitbox size 1.5, so it
		// only sets the attack flag.
		Input.keys.Add(KeyCode.Mouse0);
		Engine.Frame();
		Assert.Equal(100, crow.health);
		Assert.Equal(true, animator.parameters["attack"]);
		// A frame without the key is needed so the next click is a new press for GetKeyDown. The
		// second click at distance 1 deals dmg 50: 100 − 50 = 50, bar 0.5, and each click plays
		// the sound once.
		Input.keys.Clear();
		Engine.Frame();
		Assert.Equal(false, animator.parameters["attack"]);
		Place(crow, 1, 0);
		Input.keys.Add(KeyCode.Mouse0);
		Engine.Frame();
		Assert.Equal(50, crow.health);
		Assert.Equal(0.5f, Bar(crow));
		Assert.Equal(2, player.GetComponent<AudioSource>().plays);
	}

	[Fact]
	public void CrowChasesAndStrikesOncePerCooldown()
	{
		Engine.Frame();
		Assert.Equal(7.92f, crow.transform.position.x, 3);
		// At distance 1 the crow strikes within two frames: dmg 10 takes 100 to 90 and the bar to
		// 0.9.
		Place(crow, 1, 0);
		Frames(2);
		Assert.Equal(90, player.health);
		Assert.Equal(0.9f, Bar(player), 3);
		Assert.Equal(1, crow.GetComponent<AudioSource>().plays);
		// 45 more frames at 0.02 s each are 0.9 s, too soon for frequency 1, and the next 10
		// frames pass the cooldown.
		Frames(45);
		Assert.Equal(90, player.health);
		Frames(10);
		Assert.Equal(80, player.health);
	}

	[Fact]
	public void DeadCrowLeavesAndIsCountedOnce()
	{
		crow.health = 0;
		// Three frames give a dead crow several chances, yet the counter must rise only once.
		Frames(3);
		Assert.DoesNotContain(crow.gameObject, Engine.scene);
		Assert.Equal(1, Tracker.enemysDefeated);
	}

	[Fact]
	public void LevelIsWonWhenAllEnemiesAreDefeated()
	{
		// With enemyCount 3, two defeats do not end the level, and the third loads nextLevel and
		// resets the counter.
		Tracker.enemysDefeated = 2;
		Engine.Frame();
		Assert.Equal("level1", SceneManager.loaded);
		crow.health = 0;
		Frames(2);
		Assert.Equal("level2", SceneManager.loaded);
		Assert.Equal(0, Tracker.enemysDefeated);
	}

	[Fact]
	public void PlayerAtZeroHealthDies()
	{
		// One crow strike of dmg 10 takes health 10 to 0.
		player.health = 10;
		Place(crow, 1, 0);
		Frames(3);
		Assert.Equal("death", SceneManager.loaded);
	}

	[Theory]
	[InlineData(50, 75)]
	[InlineData(90, 100)]
	public void PickupHealsUpToMaxHealthAndIsGone(int health, int healed)
	{
		player.health = health;
		Place(player, -4, 0);
		Engine.Frame();
		Assert.Equal(healed, player.health);
		Assert.Equal(healed / 100f, Bar(player));
		Assert.Empty(Engine.Running<Healing>());
	}

	[Fact]
	public void ACrowOverThePickupLeavesIt()
	{
		Place(crow, -4, 0);
		Engine.Frame();
		Assert.Single(Engine.Running<Healing>());
	}

	[Fact]
	public void BarScaleIsHealthOverMaxHealth()
	{
		player.health = 40;
		player.GetComponent<HealthBarSystem>().HealthBarSync();
		// Syncing twice still gives 40/100 = 0.4, so the scale is set from health, not multiplied
		// onto the old one.
		player.GetComponent<HealthBarSystem>().HealthBarSync();
		Assert.Equal(0.4f, Bar(player), 3);
	}

	[Fact]
	public void EnteringTheZoneSpawnsCrowsThatChaseAndStrike()
	{
		// The spawner makes nothing until the player reaches the trigger at (0, −6).
		Frames(5);
		Assert.Single(Engine.Running<Crow>());
		Place(player, 0, -6);
		Engine.Frame();
		Crow spawned = Engine.Running<Crow>()[1];
		// Spawned crows appear at the spawner's position, (0, −10).
		Assert.Equal(-10f, spawned.transform.position.y);
		Frames(5);
		Assert.Equal(3, Engine.Running<Crow>().Count);
		Frames(100);
		// Health 80 is two strikes of dmg 10.
		Assert.Equal(80, player.health);
	}

	[Fact]
	public void StoryShowsOnlyWhileThePlayerIsInside()
	{
		Canvas canvas = Engine.Running<Canvas>()[0];
		Assert.False(canvas.enabled);
		Place(crow, 0, 4);
		Engine.Frame();
		Assert.False(canvas.enabled);
		// The crow is moved out first, so only the player is inside the story zone when the canvas
		// is checked.
		Place(crow, 8, 0);
		Engine.Frame();
		Place(player, 0, 4);
		Engine.Frame();
		Assert.True(canvas.enabled);
		Assert.Equal("A crow calls from the dead tree.", Engine.Running<Text>()[0].text);
		Place(player, 0, 0);
		Engine.Frame();
		Assert.False(canvas.enabled);
	}

	[Fact]
	public void MenuButtonsLoadLevel1AndQuit()
	{
		var buttons = new ButtonScripts();
		// This defeat must not survive the restart: the counter is expected back at 0.
		crow.health = 0;
		Engine.Frame();
		SceneManager.LoadScene("death");
		buttons.RestarButton();
		Assert.Equal("level1", SceneManager.loaded);
		Assert.Equal(0, Tracker.enemysDefeated);
		SceneManager.LoadScene("menu");
		buttons.StartButton();
		Assert.Single(Engine.Running<Player>());
		buttons.QuitButton();
		Assert.True(Application.quit);
	}
}
