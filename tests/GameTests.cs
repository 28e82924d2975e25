/*
 * Drives the whole game through Game.Do and Engine.Frame and checks the screen line, GameLayer's
 * children, labels and saved prefs. Play seeds Random and walks from the menu through hero select
 * into the game scene, so a seed gives the same run each time. Every test builds a new Game, whose
 * constructor resets the engine's shared static state, which is why tests must not run in
 * parallel. Frame counts turn into seconds at 0.02 each, so 50 frames make one second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]          // one engine, one scene at a time.

public class GameTests
{
	/// <summary>
	/// The seed is set before the Game exists so every random draw of the run repeats; heroActions
	/// run between play and select, so "next", "next" picks luffy.
	/// </summary>
	static Game Play(int seed = 1, params string[] heroActions)                 // from the menu through hero select into the game.
	{
		Random.InitState(seed);
		Game game = new Game();
		game.Do("play");
		foreach (string action in heroActions) game.Do(action);
		game.Do("select");
		return game;
	}

	static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }
	static Transform Layer { get { return GameObject.Find("GameLayer").transform; } }
	static string Label(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	static int Count(string name) { return Layer.Cast<Transform>().Count(t => t.name == name); }

	/// <summary>
	/// Ground tiles are named "ground_" plus a side, so index 7 is its first letter:
	/// "ground_middle" gives M, "blank" gives B, "startTilePos" S.
	/// </summary>
	static string Letters()                                                     // GameLayer's children in order: S start, L M R B tiles, C coin, E spike.
	{
		return string.Concat(Layer.Cast<Transform>().Select(t => char.ToUpper(t.name[0] == 'g' ? t.name[7] : t.name[0])));
	}

	[Fact]
	public void Menu_PlayOpensHeroSelectBackReturnsQuitQuits()
	{
		Game game = new Game();
		Assert.StartsWith("hero select", game.Do("play"));
		Assert.StartsWith("menu", game.Do("back"));
		game.Do("quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HeroSelect_ShowsMovesAndSavesTheShownHero()
	{
		Game game = new Game();
		Assert.Contains("hero jiraya", game.Do("play"));
		Assert.Contains("hero itachi", game.Do("next"));
		Assert.Contains("hero jiraya", game.Do("previous"));
		game.Do("next");
		Assert.StartsWith("game", game.Do("select"));
		// The hero shown at select time is what gets saved.
		Assert.Equal("itachi", PlayerDataManager.getSelectedPlayer());
	}

	[Fact]
	public void HeroSelect_ClampsAtBothEnds()
	{
		Game game = new Game();
		game.Do("play");
		Assert.Contains("hero jiraya", game.Do("previous"));
		// Five nexts already reach naruto, the last name, so one more must leave it there.
		for (int i = 0; i < 5; i++) game.Do("next");
		Assert.Contains("hero naruto", game.Do("next"));
	}

	[Fact]
	public void PlayerManager_SpawnsTheSavedHero()
	{
		Play(1, "next", "next");
		Assert.Single(Object.FindObjectsOfType<PlayerHandler>());
		// A spawned hero carries the prefab name plus "(Clone)".
		Assert.Equal("luffy(Clone)", Player.name);
	}

	[Fact]
	public void PlayerManager_NoSavedHeroSpawnsNobody()
	{
		Game game = new Game();
		// Loading directly skips hero select, so no hero name is saved; "wait 1" runs the frame
		// that loads scene 2 and Do adds the frame that starts it.
		Application.LoadLevel(2);
		Assert.Contains("no hero", game.Do("wait 1"));
		Assert.Null(Player);
	}

	[Fact]
	public void Level_StartGroundThenPlatformsScrollAndAreRecycled()
	{
		Game game = Play();
		// Child 0 is startTilePos, so child 1 is the first placed tile.
		Transform firstMiddle = Layer.GetChild(1);
		game.Do("wait 60");
		// After removing coins and spikes: S, ten middles and a right, then platforms after gaps
		// of two or three blanks, with the last one possibly cut short.
		Assert.Matches("^SM{10}R(B{2,3}LM{2,6}R)*(B{1,3}|B{2,3}LM{0,6})?$", Letters().Replace("C", "").Replace("E", ""));
		Assert.True(Layer.position.x < 0);
		game.Do("wait 300");
		// By now the tile has scrolled out and gone back under its pool at y -20.
		Assert.Equal("gMiddle", firstMiddle.parent.name);
		Assert.Equal(-20, firstMiddle.position.y);
	}

	[Fact]
	public void Level_OutOfBoundsTilesReturnToPoolsCoinsAndSpikesAreDestroyed()
	{
		Game game = Play();
		game.Do("wait 60");
		List<Transform> placed = Layer.Cast<Transform>().ToList();
		game.Do("wait 600");
		List<Transform> gone = placed.Where(t => t.parent != Layer).ToList();
		Assert.Contains(gone, t => t.name.StartsWith("ground"));
		Assert.Contains(gone, t => t.name == "Coin(Clone)");
		foreach (Transform t in gone)
		{
			// Tiles went back into a pool under TileLayers; coins and spikes left the scene
			// entirely.
			if (t.name.StartsWith("ground") || t.name.StartsWith("blank")) Assert.Equal("TileLayers", t.parent.parent.name);
			else Assert.DoesNotContain(t.gameObject, Engine.objects);
		}
	}

	[Fact]
	public void Level_HeightsStayWithinOneStepAndPlatformsHoldAtMostOneSpike()
	{
		Game game = Play();
		HashSet<double> heights = new HashSet<double>();
		for (int i = 0; i < 20; i++)
		{
			game.Do("wait 100");
			// Heights are taken relative to GameLayer's y of -3 and rounded so float noise
			// collapses; only 0 and 0.83 may appear.
			foreach (Transform t in Layer.Cast<Transform>().Where(t => t.name.StartsWith("ground"))) heights.Add(System.Math.Round(t.position.y + 3, 2));
			// Each chunk after an L starts a platform, and its text up to the next R is that
			// platform.
			foreach (string platform in Letters().Split('L').Skip(1)) Assert.True(platform.Split('R')[0].Count(c => c == 'E') <= 1, platform);
		}
		Assert.Equal(new[] { 0, 0.83 }, heights.OrderBy(h => h));
	}

	[Fact]
	public void Level_SpeedRisesByHalfAtGrowingIntervalsUpToMax()
	{
		Play();
		levelCreator level = Game.Find<levelCreator>();
		List<int> rises = new List<int>();
		float speed = level.gameSpeed;
		// 3500 frames are 70 seconds of game time.
		for (int frame = 0; frame < 3500; frame++)
		{
			Engine.Frame();
			if (level.gameSpeed == speed) continue;
			Assert.Equal(0.5f, level.gameSpeed - speed);
			speed = level.gameSpeed;
			rises.Add(frame);
		}
		Assert.Equal(6, speed);
		Assert.Equal(7, rises.Count);
		// Each gap between rises must be longer than the one before it.
		for (int i = 2; i < rises.Count; i++) Assert.True(rises[i] - rises[i - 1] > rises[i - 1] - rises[i - 2]);
	}

	[Fact]
	public void Score_OnePointASecondBestKeptAcrossReloadAndOnlyWhenBeaten()
	{
		Game game = Play();
		// 45 frames are 0.9 s, too soon for a point; 55 frames make 1.1 s and the first point.
		Assert.Contains("score 0 best 0", game.Do("wait 45"));
		Assert.Contains("score 1 best 1", game.Do("wait 10"));
		Assert.Contains("score 3 best 3", game.Do("wait 100"));
		// Falling reloads the scene, so the score restarts while best stays 3 in PlayerPrefs,
		// which a load does not clear.
		Assert.Contains("score 0 best 3", game.Do("fall"));
		Assert.Contains("score 1 best 3", game.Do("wait 60"));
		Assert.Equal(3, PlayerDataManager.getBestScore());
	}

	[Fact]
	public void Jump_TouchJumpsAndLandingClearsJumping()
	{
		Game game = Play();
		Assert.EndsWith("sounds: jump", game.Do("tap"));
		Assert.True(Player.GetComponent<Animator>().GetBool("jumping"));
		game.Do("land");
		Assert.False(Player.GetComponent<Animator>().GetBool("jumping"));
	}

	[Fact]
	public void Jump_OneDoubleJumpPerFlight()
	{
		Game game = Play();
		Assert.EndsWith("sounds: jump", game.Do("tap"));
		Assert.EndsWith("sounds: jump", game.Do("tap"));
		Assert.EndsWith("sounds: none", game.Do("tap"));
		// Two jumps of force 3500 at 0.02 each give a y velocity of 140; the third tap adds
		// nothing.
		Assert.Equal(2 * 3500 * Engine.fixedStep, Player.GetComponent<Rigidbody2D>().velocity.y, 3);
		game.Do("land");
		Assert.EndsWith("sounds: jump", game.Do("tap"));
	}

	[Fact]
	public void Input_NoTouchOrAReleaseDoesNotJump_MouseJumpsInTheEditor()
	{
		Play();
		Engine.Frame();
		// The first frame has no touch at all, the second only an Ended touch.
		Engine.SetTouches(TouchPhase.Ended);
		Engine.Frame();
		Assert.Empty(Engine.played);
		Assert.Equal(0, Player.GetComponent<Rigidbody2D>().velocity.y);

		Random.InitState(1);
		Game game = new Game();
		// Set after new Game, because its reset turns the editor flag off.
		Engine.SetEditor(true);
		game.Do("play");
		game.Do("select");
		Engine.SetMouse(true, false);
		Engine.Frame();
		Assert.Equal(new[] { "jump" }, Engine.played);
	}

	[Fact]
	public void Death_BelowTheGroundPlaysDieAndReloadsTheGame()
	{
		Game game = Play();
		game.Do("wait 10");
		int loads = Engine.loads;
		Assert.EndsWith("sounds: die", game.Do("fall"));
		Assert.Equal(loads + 1, Engine.loads);
		Assert.Equal(2, Engine.scene);
		Assert.Equal(Game.spawn.y, Player.transform.position.y);
	}

	[Fact]
	public void Coin_PlayerCollectsAndItGoes_AnythingElseLeavesIt()
	{
		Game game = Play();
		game.Do("wait 100");
		int coins = Count("Coin(Clone)");
		Assert.EndsWith("sounds: coin", game.Do("coin"));
		Assert.Equal("1", Label("coins"));
		game.Do("coin");
		Assert.Equal("2", Label("coins"));
		Assert.Equal(coins - 2, Count("Coin(Clone)"));

		// A collider that is not the player touches a coin; the wait then runs a frame.
		Engine.Trigger(Layer.Cast<Transform>().First(t => t.name == "Coin(Clone)").gameObject, new GameObject("rock").AddComponent<BoxCollider2D>());
		Assert.EndsWith("sounds: none", game.Do("wait 1"));
		Assert.Equal("2", Label("coins"));
		Assert.Equal(coins - 2, Count("Coin(Clone)"));
	}

	[Fact]
	public void Spikes_PushThePlayerAndDisableItsCollider()
	{
		Game game = Play();
		game.Do("wait 100");
		Assert.EndsWith("sounds: killed", game.Do("spike"));
		// Force (-200, 400) times 0.02 gives the expected velocity (-4, 8).
		Vector2 push = Game.Find<spikes>().force * Engine.fixedStep;
		Assert.Equal(push.x, Player.GetComponent<Rigidbody2D>().velocity.x, 3);
		Assert.Equal(push.y, Player.GetComponent<Rigidbody2D>().velocity.y, 3);
		Assert.False(Player.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void Birds_TwoOrThreeEveryFiveSecondsMoveFaceTheirWayAndGoAfterFifteen()
	{
		Game game = Play();
		// 240 frames are 4.8 s, before the first wave; 255 frames make 5.1 s.
		game.Do("wait 240");
		Assert.Empty(Object.FindObjectsOfType<birdScript>());
		game.Do("wait 15");
		birdScript[] wave = Object.FindObjectsOfType<birdScript>();
		Assert.InRange(wave.Length, 2, 3);
		Vector3 start = wave[0].transform.position;
		game.Do("wait 200");
		Assert.NotEqual(start, wave[0].transform.position);
		Assert.All(wave, b => Assert.Equal(b.xSpeed > 0, b.transform.localScale.x < 0));
		game.Do("wait 560");
		Assert.All(wave, b => Assert.DoesNotContain(b.gameObject, Engine.objects));
		// By 20.3 s the first wave is gone and three later waves of two or three each remain.
		Assert.InRange(Object.FindObjectsOfType<birdScript>().Length, 6, 9);
	}

	[Fact]
	public void IdleCharacter_WalksTurnsAndFlipsAfter22Units()
	{
		Game game = new Game();
		Transform character = GameObject.Find("character").transform;
		// 400 frames are 8 s of walking to the right.
		Assert.Contains("facing right", game.Do("wait 400"));
		Assert.True(character.position.x > -11);
		Assert.Contains("facing left", game.Do("wait 100"));
		float x = character.position.x;
		game.Do("wait 10");
		Assert.True(character.position.x < x);
	}

	[Fact]
	public void Background_LayersWrapFromOneEndToTheOther()
	{
		Game game = Play();
		Transform[] layers = Game.Find<ParallaxCamera>().transform.Cast<Transform>().ToArray();
		game.Do("wait 290");
		Assert.True(layers[0].position.x < layers[1].position.x);
		game.Do("wait 20");
		// A layer that passed one end reappears one width, 22.15, beyond the other.
		Assert.Equal(layers[2].position.x + 22.15f, layers[0].position.x, 3);
		game.Do("wait 560");
		Assert.Equal(layers[0].position.x + 22.15f, layers[1].position.x, 3);
	}

	[Fact]
	public void Camera_ZoomsOutWhileThePlayerIsHighAndBackAfterLanding()
	{
		Game game = Play();
		game.Do("tap");
		game.Do("wait 30");
		// Still high 30 frames after the jump, the camera is zoomed out to 7.
		Assert.Equal(7, Camera.main.orthographicSize);
		game.Do("land");
		game.Do("wait 10");
		Assert.InRange(Camera.main.orthographicSize, 6.01f, 6.99f);
		game.Do("wait 100");
		Assert.Equal(6, Camera.main.orthographicSize);
	}

	[Fact]
	public void Sounds_EachNamePlaysItsClip()
	{
		Play();
		Engine.played.Clear();
		string[] names = { "jump", "die", "killed", "coin" };
		foreach (string name in names) Game.Find<MusicPlayer>().play(name);
		Assert.Equal(names, Engine.played);
	}

	[Fact]
	public void Pause_StopsTimeResumeRestartsMenuAndQuitLeave()
	{
		Game game = Play();
		Assert.Contains("| paused |", game.Do("pause"));
		float x = Layer.position.x;
		game.Do("wait 10");
		Assert.Equal(x, Layer.position.x);
		Assert.Contains("| running |", game.Do("resume"));
		Assert.True(Layer.position.x < x);
		game.Do("pause");
		Assert.StartsWith("menu", game.Do("menu"));
		// Time.timeScale survives loads, so leaving for the menu from pause must set it back to 1.
		Assert.Equal(1, Time.timeScale);
		game.Do("play");
		game.Do("select");
		game.Do("quit");
		Assert.True(Engine.quit);
	}
}
