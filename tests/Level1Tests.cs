using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is shared, so all cases run one after another in this class.
public class Level1Tests
{
	readonly Player player;

	public Level1Tests()
	{
		SceneManager.sceneLoaded = Level1.Build;
		Tracker.enemysDefeated = 0;
		Input.axes.Clear();
		Input.keys.Clear();
		SceneManager.LoadScene("level1");
		Engine.Frame();
		player = Engine.Running<Player>()[0];
	}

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
}
