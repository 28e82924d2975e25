// The host's part that Unity would play: the three scenes built in code, with blank placeholders
// for art, the frames, and a user's actions turned into the input and clicks the scripts answer.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every prefab once and registers the three scene builders; Do then maps each input word to
/// a script call for the loaded scene index, runs frames, and Screen reports the resulting state.
/// </summary>
public class Game
{
	static readonly string[] sceneNames = { "menu", "hero select", "game" };            // LevelManager's build order.
	static readonly string[] heroNames = { "jiraya", "itachi", "luffy", "ace", "naruto" };  // playerManager's order.
	public static readonly Vector3 spawn = new Vector3(-4, -2, 0);              // a hero spawns here, on the ground.
	/// <summary>
	/// Hero prefabs in heroNames order; each build of the game scene hands the whole array to
	/// playerManager.
	/// </summary>
	readonly GameObject[] heroes;
	/// <summary>
	/// Kept as a field so every rebuild of the game scene can give the same prefab to BirdSpawner.
	/// </summary>
	readonly GameObject bird;
	readonly AudioClip[] sounds;
	/// <summary>
	/// Reassigned on every game scene build, because a load clears the scene objects; Do's pause
	/// cases always reach the current panel.
	/// </summary>
	stateHandler pausePanel;

	public Game()
	{
		// Clears saved prefs, registered scenes, prefabs and time scale, so a new Game starts from
		// nothing even after an earlier run in the same process.
		Engine.Reset();
		// Each hero is created in the scene and then taken out again by Engine.Prefab, so no
		// prefab takes part in frames.
		heroes = heroNames.Select(Hero).ToArray();
		foreach (string tile in new[] { "ground_left", "ground_right", "ground_middle", "blank" })
			Engine.Prefab(new GameObject(tile), tile);
		GameObject enemy = new GameObject("Enemy");
		enemy.AddComponent<BoxCollider2D>();
		enemy.AddComponent<spikes>().force = new Vector2(-200, 400);          // knocks the player back and up.
		Engine.Prefab(enemy, "Enemy");
		GameObject coinPrefab = new GameObject("Coin");
		coinPrefab.AddComponent<BoxCollider2D>();
		coinPrefab.AddComponent<coin>();
		Engine.Prefab(coinPrefab, "Coin");
		bird = new GameObject("bird");
		bird.AddComponent<birdScript>();
		// No path is given, so Resources.Load cannot return the bird; scripts reach it only
		// through BirdSpawner.Birds.
		Engine.Prefab(bird);
		sounds = new[] { "jump", "die", "killed", "coin" }.Select(s => new AudioClip { name = s }).ToArray();  // MusicPlayer's order.
		// Indices match sceneNames, which Screen and Do's error text index by Engine.scene.
		Engine.AddScene(0, Menu);
		Engine.AddScene(1, HeroSelect);
		Engine.AddScene(2, Level);
		// Load builds the menu at once, but Start only runs in a frame, so the extra Frame leaves
		// the first Screen showing a started scene.
		Engine.Load(0);
		Engine.Frame();
	}

	/// <summary>
	/// The Player tag is copied onto each clone, which is how Do, Screen and the tests find the
	/// spawned hero.
	/// </summary>
	static GameObject Hero(string name)
	{
		GameObject hero = new GameObject(name) { tag = "Player" };
		hero.transform.position = spawn;
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<Animator>();
		hero.AddComponent<BoxCollider2D>();
		hero.AddComponent<PlayerHandler>();
		return Engine.Prefab(hero);
	}

	void Menu()
	{
		// Do's "play" and "quit" reach it through Find<LevelManager>.
		new GameObject("LevelManager").AddComponent<LevelManager>();
		GameObject character = new GameObject("character");
		character.AddComponent<Rigidbody2D>();
		// Screen looks this object up by the name "character" to report its x and facing.
		character.AddComponent<IdleMovement>().startPos = new Vector2(-11, -2);
	}

	void HeroSelect()
	{
		heroSelector selector = new GameObject("heroSelector").AddComponent<heroSelector>();
		selector.lm = new GameObject("LevelManager").AddComponent<LevelManager>();
		selector.heroName = new GameObject("heroName").AddComponent<Text>();
		// One child per hero name, in heroNames order, all at the origin.
		foreach (string name in heroNames) Child(name, selector.gameObject, new Vector3(0, 0, 0));
	}

	void Level()
	{
		GameObject tiles = new GameObject("TileLayers");
		tiles.transform.position = new Vector3(0, -20, 0);                     // pools wait out of view.
		// Every pool sits at the parent's own world position, so it stays out of view with it.
		foreach (string pool in new[] { "gLeft", "gRight", "gMiddle", "gBlank" }) Child(pool, tiles, tiles.transform.position);
		GameObject layer = new GameObject("GameLayer");
		layer.transform.position = new Vector3(0, -3, 0);
		// Child takes a world position, so this lands at local offset (-8, 0, 0) under GameLayer.
		Child("startTilePos", layer, new Vector3(-8, -3, 0));                  // ground level, left of view.
		new GameObject("playerManager").AddComponent<playerManager>().players = heroes;  // before InputListener and ProCamera look the player up.
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>().orthographicSize = 6;
		cam.AddComponent<AudioSource>();
		cam.AddComponent<MusicPlayer>().sounds = sounds;
		scoreHandler score = cam.AddComponent<scoreHandler>();
		score.IScore = new GameObject("score").AddComponent<Text>();
		score.BScore = new GameObject("best").AddComponent<Text>();
		score.CScore = new GameObject("coins").AddComponent<Text>();
		score.CScore.text = "0";                                                // the label's own text until a coin counts.
		cam.AddComponent<levelCreator>();
		cam.AddComponent<ProCamera>();
		new GameObject("InputListener").AddComponent<InputListener>();
		BirdSpawner spawner = new GameObject("BirdSpawner").AddComponent<BirdSpawner>();
		spawner.Birds = new[] { bird };
		// Three spawn points at x 12 and heights 1, 2.5 and 4.
		for (int i = 0; i < 3; i++) Child("spawnPoint", spawner.gameObject, new Vector3(12, 1 + 1.5f * i, 0));
		GameObject background = new GameObject("background");
		background.AddComponent<ParallaxCamera>();
		// Using i - 1 puts the three layers at x -22.15, 0 and 22.15, the middle one centred.
		for (int i = 0; i < 3; i++) Child("layer", background, new Vector3(22.15f * (i - 1), 0, 0));
		pausePanel = new GameObject("pausePanel").AddComponent<stateHandler>();
		// Starts hidden; Screen reports "paused" from activeSelf alone.
		pausePanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// The parent is set before the position, and the position setter subtracts the parent's world
	/// position, so the given position is a world position.
	/// </summary>
	static GameObject Child(string name, GameObject parent, Vector3 position)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = position;
		return child;
	}

	/// <summary>
	/// Returns the first active match; with none the empty array makes [0] throw
	/// IndexOutOfRangeException.
	/// </summary>
	public static T Find<T>() where T : Component { return Object.FindObjectsOfType<T>()[0]; }

	public string Do(string line)                                               // one action, then what the screen shows.
	{
		// Empty entries are dropped, so extra spaces are ignored and a blank line gives an empty
		// action that falls to the default case.
		string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		string action = words.Length > 0 ? words[0] : "";
		// Every action but "wait N" runs exactly one frame; the load count is kept to notice a
		// scene change.
		int frames = 1, loads = Engine.loads;
		// Looked up before the action, because the action can load a scene that replaces the hero.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// Cleared so the sounds part of Screen lists only what this action played.
		Engine.played.Clear();
		// The key joins scene index and word, so "quit" means the menu's quit in scene 0 ("0
		// quit") and the pause panel's in scene 2 ("2 quit").
		switch (Engine.scene + " " + action)
		{
			case "0 play": Find<LevelManager>().loadHeroSelec(); break;
			case "0 quit": Find<LevelManager>().QuitGame(); break;
			case "1 next": Find<heroSelector>().nextHero(); break;
			case "1 previous": Find<heroSelector>().previousHero(); break;
			case "1 select": Find<heroSelector>().selectHero(); break;
			case "1 back": Find<LevelManager>().loadMenu(); break;
			case "2 tap":                                                       // begins this frame, ends the next.
				Engine.SetTouches(TouchPhase.Began);
				// The Began touch is read in this frame; the Ended touch set next is read in the
				// one frame the loop below runs.
				Engine.Frame();
				Engine.SetTouches(TouchPhase.Ended);
				break;
			case "2 pause": pausePanel.setState("pause"); break;
			case "2 resume": pausePanel.setState("resume"); break;
			case "2 menu": pausePanel.setState("Menu"); break;
			case "2 quit": pausePanel.setState("Quit"); break;
			// With no hero these guards fail and the word falls to the default, which reports it
			// as unknown.
			case "2 land" when player != null:                                  // back on the ground where it spawned.
				player.transform.position = spawn;
				player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
				break;
			case "2 fall" when player != null:                                  // into a gap.
				player.transform.position = new Vector3(player.transform.position.x, -6.5f, 0);
				break;
			case "2 coin" when player != null:
			case "2 spike" when player != null:
				// Coin and spike share this body; the action word picks which clone name to look
				// for.
				Transform touched = Nearest(action == "coin" ? "Coin(Clone)" : "Enemy(Clone)", player);
				if (touched == null) return "no " + action + " in GameLayer";
				Engine.Trigger(touched.gameObject, player.GetComponent<BoxCollider2D>());
				break;
			default:
				// Only "wait" with one non-negative integer passes: "wait 5" runs five frames,
				// "wait 0" none, while "wait", "wait -1" and "wait x" are rejected.
				if (action != "wait" || words.Length != 2 || !int.TryParse(words[1], out frames) || frames < 0)
					return "no '" + line.Trim() + "' on the " + sceneNames[Engine.scene];
				break;
		}
		// Stops early once quit is set, so frames after a quit are not run.
		for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
		// A load at the end of a frame builds the objects without starting them; this frame runs
		// their Start.
		if (Engine.loads != loads) Engine.Frame();                              // the new scene starts.
		return Screen();
	}

	/// <summary>
	/// Only GameLayer's direct children with that exact clone name count, nearest in x first; with
	/// the player at x -4, clones at -6 and 2 give the one at -6, and none gives null.
	/// </summary>
	static Transform Nearest(string name, GameObject player)
	{
		float x = player.transform.position.x;
		return GameObject.Find("GameLayer").transform.Cast<Transform>().Where(t => t.name == name)
			.OrderBy(t => Mathf.Abs(t.position.x - x)).FirstOrDefault();
	}

	public string Screen()
	{
		string line = sceneNames[Engine.scene] + " | ";
		if (Engine.scene == 0)
		{
			Transform character = GameObject.Find("character").transform;
			// A scale x of exactly zero reads as left.
			line += "character x " + F(character.position.x) + " facing " + (character.localScale.x > 0 ? "right" : "left");
		}
		else if (Engine.scene == 1)
			line += "hero " + GameObject.Find("heroName").GetComponent<Text>().text;
		else
		{
			scoreHandler score = Find<scoreHandler>();
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			Transform[] layer = GameObject.Find("GameLayer").transform.Cast<Transform>().ToArray();
			// Tiles are GameLayer children whose names start with "ground" or "blank"; coins and
			// spikes count only clones placed there.
			line += "score " + score.IScore.text + " best " + score.BScore.text + " coins " + score.CScore.text + " | "
				+ (player == null ? "no hero" : player.name + " y " + F(player.transform.position.y) + " jumping " + player.GetComponent<Animator>().GetBool("jumping"))
				+ " | speed " + F(Find<levelCreator>().gameSpeed) + " | camera " + F(Camera.main.orthographicSize)
				+ " | tiles " + layer.Count(t => t.name.StartsWith("ground") || t.name.StartsWith("blank"))
				+ " coins " + layer.Count(t => t.name == "Coin(Clone)") + " spikes " + layer.Count(t => t.name == "Enemy(Clone)")
				+ " | birds " + Object.FindObjectsOfType<birdScript>().Length
				+ " | background " + string.Join(" ", Find<ParallaxCamera>().transform.Cast<Transform>().Select(t => F(t.position.x)))
				+ " | " + (pausePanel.gameObject.activeSelf ? "paused" : "running");
		}
		// The sounds part is added for every scene.
		return line + " | sounds: " + (Engine.played.Count > 0 ? string.Join(", ", Engine.played) : "none");
	}

	/// <summary>
	/// Two decimals in the invariant culture, so -4 prints as "-4.00" whatever the machine's
	/// locale.
	/// </summary>
	static string F(float value) { return value.ToString("0.00", CultureInfo.InvariantCulture); }
}
