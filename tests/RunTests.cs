/*
 * Plays the run scene through host frames and clicks, checking movement, scoring, terrain
 * recycling, coins, death and the chosen colours. The ball and live blocks are looked up afresh on
 * each access, so they stay valid across restarts and retries. Steer keeps the ball alive by
 * clicking whenever the ground ahead ends, while the terrain tests drive generateNextTerrain
 * directly by feeding it blocks and changing the player's difficulty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest {
	static GameObject Player => GameObject.Find("Player");
	static playerMovement Movement => Player.GetComponent<playerMovement>();
	static List<GameObject> Blocks => Engine.Live<blockBehaviour>().Select(b => b.gameObject).ToList();

	/// <summary>
	/// Grounded when something lies within 2 units below the ball's centre.
	/// </summary>
	bool Grounded() => Physics.Raycast(Player.transform.position, -Vector3.up, 2);

	/// <summary>Runs frames, clicking on a block when the path ahead turns away from the ball.</summary>
	void Steer(int frames) {
		for (var i = 0; i < frames; i++) {
			var p = Player.transform.position;
			// Probes 10 units ahead: along x when the direction is "right", along z for any other
			// direction.
			var ahead = Movement.currentDirection == "right" ? new Vector3(10, 0, 0) : new Vector3(0, 0, 10);
			// Clicks only while the ball stands on a block and nothing lies within 5 units below
			// the probe point, so no click lands in the air; each pass issues exactly one command.
			if (Grounded() && !Physics.Raycast(p + ahead, -Vector3.up, 5)) Do("click");
			else Do("frames 1");
		}
	}

	[Fact]
	public void TheBallRunsTheScoreRisesAndLeftBlocksAreRecycledAhead() {
		ToRun();
		Assert.Equal(2, Engine.scene);
		Do("frames 20");
		Assert.Equal(10, Blocks.Count);
		Assert.All(Blocks, b => Assert.Equal(0, b.transform.position.y));
		Do("frames 300");
		var score = Player.GetComponent<playerInfo>().local_points;
		Assert.True(score >= 6);
		Assert.Equal(score + "m", Find<Text>("HUD/Score").text);
		// The count stays at 10 while blocks reach past x = 100, so blocks left behind are moved
		// ahead rather than new ones made.
		Assert.Equal(10, Blocks.Count);
		Assert.True(Blocks.Max(b => b.transform.position.x) > 100);
		// The camera target tracks the ball exactly along x.
		Assert.Equal(Player.transform.position.x, GameObject.Find("Camera_target").transform.position.x);
		Assert.True(Movement.playerSpeed > 1.5f);
	}

	[Fact]
	public void AClickOnABlockTurnsTheBallAndOneInTheAirDoesNot() {
		ToRun();
		Do("frames 10");
		// Clicks toggle between "up" and "right" and play a click sound.
		Do("click");
		Assert.Equal("up", Movement.currentDirection);
		Assert.Contains("sound: click1", output.ToString());
		Do("click");
		Assert.Equal("right", Movement.currentDirection);
		Restart();
		ToRun();
		// 1500 steered frames must keep the ball alive and carry it past z = 20, which it can only
		// reach after turning onto the z line.
		Steer(1500);
		Assert.False(Player.GetComponent<playerInfo>().playerDead);
		Assert.True(Player.transform.position.z > 20);
		while (Grounded()) Do("frames 1");
		var direction = Movement.currentDirection;
		Do("click");
		Assert.Equal(direction, Movement.currentDirection);
	}

	[Fact]
	public void ACoinRunThroughFliesOffAndAddsToTheTotal() {
		ToRun();
		// The coin sits on the ball's starting line along x, 5 units up, where the running ball
		// meets it.
		var coin = Object.Instantiate(GameObject.Find("Blockcore").GetComponent<generateNextTerrain>().coinPrefab);
		coin.transform.position = new Vector3(30, 5, 0);
		Do("frames 200");
		Assert.True(coin == null);
		// The 75 starting coins plus the one picked up make 76, and the HUD shows the same total.
		Assert.Equal(76, Settings.playerCurrency);
		Assert.Equal("Coins: 76", Find<Text>("HUD/Coins").text);
		Assert.Contains("sound: pickup", output.ToString());
	}

	[Fact]
	public void FallingOffEndsTheRunOnTheDeathScreenAndTheTopScoreOnlyRises() {
		ToRun();
		// With no clicks the ball leaves the path and dies within 1000 frames.
		Do("frames 1000");
		var score = Player.GetComponent<playerInfo>().local_points;
		Assert.False(Player.GetComponent<Renderer>().enabled);
		Assert.False(GameObject.Find("Camera_target").GetComponent<cameraMovement>().enabled);
		// On this first death the run's score becomes the top score.
		Assert.Equal(score, Settings.topScore);
		Assert.Equal($"Top Score: {score}m", Find<Text>("deathScreen/topScore").text);
		Assert.Equal(score + "m", Find<Text>("deathScreen/Score").text);

		Do("press deathScreen/pnl_menu/btn_Retry");
		Do("frames 1");
		Assert.Equal(0, Player.GetComponent<playerInfo>().local_points);
		Assert.Null(GameObject.Find("deathScreen"));
		// A top score of 999 must not be replaced by the lower score of the next death.
		Settings.topScore = 999;
		Do("frames 1000");
		Assert.Equal("Top Score: 999m", Find<Text>("deathScreen/topScore").text);
		Do("press deathScreen/pnl_menu/btn_Menu");
		Do("frames 1");
		// The menu button loads scene 1, the menu.
		Assert.Equal(1, Engine.scene);
	}

	[Fact]
	public void TheSelectedColoursShowOnBallBlocksAndBackground() {
		ToMenu();
		Settings.ballMaterialSelected = 3;
		Settings.blockMaterialSelected = 7;
		Settings.backgroundMaterialSelected = 0;
		// The selections are set before Play, so the run reads them when it loads.
		Do("press MenuCanv/btn_Play");
		Do("frames 150");
		Assert.Equal("SM_green", Player.GetComponent<Renderer>().material.name);
		Assert.Equal("SM_green", Player.GetComponent<ParticleSystemRenderer>().material.name);
		// All blocks are compared on red alone; the fading ones below are checked on all three
		// channels, so fading changes only alpha.
		Assert.All(Blocks, b => Assert.Equal(new Color(1, 0, 0).r, b.GetComponent<Renderer>().material.color.r));
		var fading = Blocks.Select(b => b.GetComponent<Renderer>().material).Where(m => m.color.a < 1).ToList();
		Assert.NotEmpty(fading);
		Assert.All(fading, m => Assert.Equal((1f, 0f, 0f), (m.color.r, m.color.g, m.color.b)));
		Assert.Equal(new Color(0, 1, 1), Find<Camera>("Main Camera").backgroundColor);
	}

	[Fact]
	public void ADeadBlockIsPlacedAtTheHeadAndTheLineTurnsAfterItsLength() {
		ToRun();
		var terrain = GameObject.Find("Blockcore").GetComponent<generateNextTerrain>();
		var heads = new List<Vector3>();
		for (var i = 0; i < 9; i++) {
			var head = terrain.LastBlockPlaced.transform.position;
			// Each pass feeds the first live block back as destroyed; onBlockDestroyed must move
			// it to the line's head, make it the last placed block and empty BlockList.
			var block = Blocks[0];
			terrain.BlockList.Add(block);
			terrain.onBlockDestroyed();
			Assert.Same(block, terrain.LastBlockPlaced);
			Assert.Empty(terrain.BlockList);
			heads.Add(block.transform.position - head);
		}
		// Eight steps of 10 along x, then a ninth step of 10 along z where the line turns.
		Assert.All(heads.Take(8), d => Assert.Equal((10f, 0f), (d.x, d.z)));
		Assert.Equal((0f, 10f), (heads[8].x, heads[8].z));
	}

	[Fact]
	public void TheLineLengthBoundsFollowTheDifficulty() {
		ToRun();
		var terrain = GameObject.Find("Blockcore").GetComponent<generateNextTerrain>();
		var info = Player.GetComponent<playerInfo>();
		// The bounds are non-public fields, so they are read by reflection.
		float Bound(string name) => (float)typeof(generateNextTerrain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(terrain);
		// The expected pairs drop by 2 for each unit of difficulty with the minimum held at 0, so
		// 1.5 gives (1, 4) and 3 gives (0, 1); going back to 1 keeps (0, 1), so the bounds do not
		// grow again.
		foreach (var (difficulty, min, max) in new[] { (1f, 2f, 5f), (1.5f, 1f, 4f), (2f, 0f, 3f), (3f, 0f, 1f), (1f, 0f, 1f) }) {
			info.local_difficultyModifier = difficulty;
			// A frame is needed for the terrain to pick up the new difficulty.
			Do("frames 1");
			Assert.Equal((min, max), (Bound("minLineLength"), Bound("maxLineLength")));
		}
	}
}
