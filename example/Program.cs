// Does the engine's part: builds level1 as its scene would, feeds each input line's keys, runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays level1 as text from standard input. The first word of each line names the held keys as
// letters, and an optional number after it gives how many frames to run; after those frames one
// status line is printed. Build is hooked to scene loads before any button runs, so any load of
// level1 fills the scene. A line's keys stay held through all its frames, and Input.keys is
// cleared at each line. Mouse0 therefore counts as a new press only in the first frame of an f
// line that follows a line without f.
SceneManager.sceneLoaded = Level1.Build;
var buttons = new ButtonScripts();
buttons.StartButton();
string line;
// The quit flag is checked before the next line is read, so the rest of a q line's frames still
// run. End of input also ends the loop.
while (!Application.quit && (line = Console.ReadLine()) != null)
{
	// A line with a leading space gives an empty first word. So " 30" holds no keys and runs 30
	// frames, while "30" reads the digits as keys and runs one frame.
	string keys = line.Split(' ')[0];
	if (keys.Contains('r')) buttons.RestarButton();
	if (keys.Contains('q')) buttons.QuitButton();
	// Opposite keys cancel: "ad" gives Horizontal 0, and "wd" gives Horizontal 1 and Vertical 1.
	Input.axes["Horizontal"] = (keys.Contains('d') ? 1 : 0) - (keys.Contains('a') ? 1 : 0);
	Input.axes["Vertical"] = (keys.Contains('w') ? 1 : 0) - (keys.Contains('s') ? 1 : 0);
	Input.keys.Clear();
	if (keys.Contains('f')) Input.keys.Add(KeyCode.Mouse0);
	// Example: "wd 20" leaves " 20", and int.TryParse accepts the surrounding spaces, so 20 frames
	// run. For "f" the rest is empty, so parsing fails and one frame runs. A count of 0 or less
	// runs no frame but still prints the screen.
	for (int i = int.TryParse(line.Substring(keys.Length), out int n) ? n : 1; i > 0; i--) Engine.Frame();
	Console.WriteLine(Level1.Screen());
}

/// <summary>
/// Fills level1 with its objects, as its scene file would, and renders the game state as one text
/// line.
/// </summary>
public static class Level1
{
	public static void Build(string scene)
	{
		// LoadScene has already emptied the scene, so any other scene, such as death or menu,
		// stays empty.
		if (scene != "level1") return;
		var player = new GameObject { tag = "Player" };
		// enemyCount 3 matches the placed crow plus the two crows the spawner's numberOfSpawnables
		// allows.
		Player p = Add<Player>(player, "Maxhealth", 100, "dmg", 50, "enemyCount", 3, "nextLevel", "level2");
		// The Animator is added here and fetched by GetComponent in the next line, so movement and
		// attack set parameters on one Animator.
		Add<PlayerMovement>(player, "speed", 5f, "animator", player.AddComponent<Animator>());
		Add<AttackHandler>(player, "hitbox", player.transform, "size", 1.5f, "animator", player.GetComponent<Animator>(), "Audio", player.AddComponent<AudioSource>());
		player.AddComponent<Collider2D>();
		Add<HealthBarSystem>(player, "Healthbar", player.AddComponent<Image>(), "entity", player);
		Crow(p).transform.position = new Vector3(8, 0);
		// The second crow is taken out of the scene to serve as a prefab, so it gets no messages
		// and no contacts. Its player field still points at the live Player, because Instantiate
		// remaps only references within the copied object, so spawned crows chase the same player.
		GameObject prefab = Crow(p);
		Engine.scene.Remove(prefab);
		GameObject pickup = At(-4, 0);
		Add<Healing>(pickup, "healingValue", 25);
		GameObject story = At(0, 4);
		Add<StoryPointManager>(story, "story", "A crow calls from the dead tree.", "canvas", story.AddComponent<Canvas>(), "storyDisplay", story.AddComponent<Text>());
		// The spawner has no Collider2D, so it takes part in no trigger contact.
		Spawner spawner = Add<Spawner>(new GameObject(), "thingToSpawn", prefab, "numberOfSpawnables", 2);
		spawner.transform.position = new Vector3(0, -10);
		Add<Trigger>(At(0, -6), "spawners", new List<Spawner> { spawner });
	}

	static GameObject Crow(Player player)
	{
		var crow = new GameObject();
		Add<Crow>(crow, "Maxhealth", 100, "dmg", 10, "frequency", 1f, "player", player, "hitbox", crow.transform, "size", 1.5f, "auudio", crow.AddComponent<AudioSource>());
		Add<HealthBarSystem>(crow, "Healthbar", crow.AddComponent<Image>(), "entity", crow);
		crow.AddComponent<Collider2D>();
		return crow;
	}

	static GameObject At(float x, float y)
	{
		var g = new GameObject();
		g.transform.position = new Vector3(x, y);
		g.AddComponent<Collider2D>();
		return g;
	}

	// Sets a script's serialized fields, as the scene file does.
	static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
	{
		T c = g.AddComponent<T>();
		// Each name and value pair is matched against fields declared on T and on each base type.
		// This lets private fields of a base class be set. A name found on no type is skipped
		// silently, and an odd-length list throws on its last name.
		for (int i = 0; i < fields.Length; i += 2)
			for (Type t = typeof(T); t != null; t = t.BaseType)
				t.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)?.SetValue(c, fields[i + 1]);
		return c;
	}

	public static string Screen()
	{
		// Example: "t=1.20 level1", then the parts below, each joined with " | ".
		string s = $"t={Time.time:0.00} {SceneManager.loaded}";
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// In a scene without a Player-tagged object only time, crows, the defeated count and the
		// story remain.
		if (player != null)
			s += $" | player {P(player)} hp {player.GetComponent<Player>().health} bar {player.GetComponent<Image>().rectTransform.localScale.x:0.00}";
		foreach (Crow c in Engine.Running<Crow>()) s += $" | crow {P(c.gameObject)} hp {c.health}";
		s += $" | defeated {Tracker.enemysDefeated}";
		// Only an enabled canvas is shown, so the story text appears only while its Canvas is on.
		foreach (Canvas c in Engine.Running<Canvas>()) if (c.enabled) s += $" | story: {c.GetComponent<Text>().text}";
		return s;
	}

	static string P(GameObject g) => $"({g.transform.position.x:0.00}, {g.transform.position.y:0.00})";
}
