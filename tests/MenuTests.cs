/*
 * Drives the main menu through host commands and checks its camera positions, the chest shop, the
 * colour palettes and the loot table against the persisted settings. Each test first runs the
 * loading screen with ToMenu, then presses buttons by scene path and reads back components, camera
 * animation values and the captured console output, where sounds appear as "sound: name" lines.
 * Settings changed directly on the persisted component reach the UI only after a frame runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// Reads the "Anim" parameter of the camera's Animator, which each menu button sets to a
	/// position between 0 and 1.
	/// </summary>
	static float Anim => (float)Find<Animator>("Main Camera").parameters["Anim"];
	static Button Button(string path) => Find<Button>(path);
	/// <summary>
	/// The first swatch of a panel is named "btn_Colour_" with no suffix and later ones
	/// "btn_Colour_ (n)", so index 2 looks up "btn_Colour_ (2)"; the result is whether its lock
	/// sprite is active.
	/// </summary>
	static bool Locked(string panel, int index) =>
		GameObject.Find("CustomCanv").transform.Find($"{panel}/btn_Colour_{(index == 0 ? "" : $" ({index})")}/lock_sprite_object").gameObject.activeSelf;

	[Fact]
	public void EachMenuButtonMovesTheCameraAndPlayLoadsTheRun() {
		ToMenu();
		Assert.Contains("sound: menu_loop", output.ToString());
		// Each value is read right after its press with no frame run between, so a press sets the
		// parameter at once.
		foreach (var (button, position) in new[] { ("btn_Instructions", 1f), ("btn_Menu2", 0.85f), ("btn_Custom", 0.25f), ("btn_Shop", 0.45f), ("btn_Custom2", 0.75f), ("btn_Menu", 0f) }) {
			Do("press MenuCanv/" + button);
			Assert.Equal(position, Anim);
		}
		Do("press ShopCanv/btn_back");
		Assert.Equal(0f, Anim);
		Do("press MenuCanv/btn_Play");
		// One frame is needed for the scene load started by Play to take effect; scene 2 is the
		// run.
		Do("frames 1");
		Assert.Equal(2, Engine.scene);
	}

	[Fact]
	public void TheChestTakesFiftyCoinsAndUnlocksARewardItShows() {
		ToMenu();
		var chest = Find<chestRotation>("chest");
		Do("press ShopCanv/btn_ChestOpen");
		// The save starts at 75 coins, so 25 left means opening the chest costs 50; the back
		// button is hidden while the chest plays.
		Assert.Equal(25, Settings.playerCurrency);
		Assert.Contains("sound: ching", output.ToString());
		Assert.Null(GameObject.Find("ShopCanv/btn_back"));
		// 400 frames carry the chest through to state 6, where the reward has been drawn and
		// shown.
		Do("frames 400");
		Assert.Equal(6, chest.state);
		var loot = chest.lastLoot;
		Assert.True(Settings.isUnlocked(loot.name, loot.type));
		// Three colours are unlocked at the start, so a count of four means the reward was one not
		// owned before.
		Assert.Equal(4, Settings.allMaterialsUnlocked.Count);
		// The name loses its first three characters and the type picks the word, so "SM_gold" as
		// type 1 would read "The gold Floor!".
		Assert.Equal($"The {loot.name.Substring(3)} {new[] { "Ball", "Floor", "Background" }[loot.type]}!", Find<Text>("ShopCanv/pnl_Reward/txt_item").text);
		Assert.Single(output.ToString().Split('\n'), l => l.Trim() == "sound: reward");
		// The preview is a clone chosen by reward type and wears the won material.
		var preview = GameObject.Find(new[] { "ballPreview", "floorPreview", "bgPreview" }[loot.type] + "(Clone)");
		Assert.Equal(loot.name, preview.GetComponent<Renderer>().material.name);

		Do("press ShopCanv/pnl_Reward/btn_close");
		Do("frames 1");
		Assert.Null(GameObject.Find("ShopCanv/pnl_Reward"));
		// Unity's overloaded equality is needed: a destroyed object is not a null reference, so
		// Assert.Null would fail.
		Assert.True(preview == null);
		Assert.Equal(0, chest.state);
		Assert.NotNull(GameObject.Find("ShopCanv/btn_back"));

		Do("frames 1");
		// With 25 coins the open button's text is dimmed to alpha 0.2 after a frame, and a press
		// then takes nothing and leaves the chest at rest.
		Assert.Equal(0.2f, Find<Text>("ShopCanv/btn_ChestOpen/txt_Open").color.a);
		Do("press ShopCanv/btn_ChestOpen");
		Assert.Equal(25, Settings.playerCurrency);
		Assert.Equal(0, chest.state);
	}

	[Fact]
	public void APaletteSelectsAnUnlockedColourAndLocksTheOthers() {
		ToMenu();
		Do("press CustomCanv/btn_floorColour");
		Assert.NotNull(GameObject.Find("CustomCanv/floor_panel"));
		// A second press of the palette button closes the panel it opened.
		Do("press CustomCanv/btn_floorColour");
		Assert.Null(GameObject.Find("CustomCanv/floor_panel"));

		Do("press CustomCanv/btn_ballColour");
		Assert.Equal(new Color(0, 0, 1), Button("CustomCanv/ball_panel/btn_Colour_ (2)").colors.normalColor);
		Assert.True(Locked("ball_panel", 2));
		Assert.False(Locked("ball_panel", 6));
		// Swatch 2 is blue and locked, so pressing it keeps the selection at 6 and the panel open;
		// the palette button keeps its colour and shows the blue only in its highlight, at alpha
		// 0.6.
		Do("press CustomCanv/ball_panel/btn_Colour_ (2)");
		Assert.Equal(6, Settings.ballMaterialSelected);
		Assert.Equal(new Color(0.5f, 0, 0.5f), Button("CustomCanv/btn_ballColour").colors.normalColor);
		Assert.Equal(new Color(0, 0, 1, 0.6f), Button("CustomCanv/btn_ballColour").colors.highlightedColor);
		Assert.NotNull(GameObject.Find("CustomCanv/ball_panel"));

		// The lock sprites follow an unlock made outside the UI only after a frame, and only the
		// ball panel's blue is freed because unlocks are per type.
		Settings.unlockMaterial("SM_blue", 0);
		Do("frames 1");
		Assert.False(Locked("ball_panel", 2));
		Assert.True(Locked("floor_panel", 2));
		// An unlocked swatch becomes the selection, recolours the palette button and closes the
		// panel.
		Do("press CustomCanv/ball_panel/btn_Colour_ (2)");
		Assert.Equal(2, Settings.ballMaterialSelected);
		Assert.Equal(new Color(0, 0, 1), Button("CustomCanv/btn_ballColour").colors.normalColor);
		Assert.Null(GameObject.Find("CustomCanv/ball_panel"));
	}

	[Fact]
	public void TheLootDrawFollowsTheWeightsAndNeverGivesChanceZero() {
		ToMenu();
		var loot = Find<randomLoot>("chest");
		var draws = Enumerable.Range(0, 57000).Select(_ => loot.getRandomReward()).GroupBy(r => r).ToDictionary(g => g.Key, g => g.Count());
		Assert.DoesNotContain(draws.Keys, r => r.chance == 0);
		Assert.Equal(33, draws.Count);
		// The chances add up to 570, so each entry is drawn about 100 times its chance.
		Assert.All(draws, d => Assert.InRange(d.Value, d.Key.chance * 80, d.Key.chance * 120));
	}

	[Fact]
	public void AColourIsUnlockedOnlyForItsOwnType() {
		ToMenu();
		Settings.unlockMaterial("SM_gold", 1);
		// Unlocking the same colour twice stores it once: the 3 starting unlocks plus SM_gold make
		// 4.
		Settings.unlockMaterial("SM_gold", 1);
		Assert.Equal(4, Settings.allMaterialsUnlocked.Count);
		Assert.True(Settings.isUnlocked("SM_gold", 1));
		Assert.False(Settings.isUnlocked("SM_gold", 0));
		// The integer overload takes an index instead of a name; indices 9 and 10 count as
		// unlocked for type 1 only.
		Assert.True(Settings.isUnlocked(9, 1));
		Assert.False(Settings.isUnlocked(9, 2));
		Assert.True(Settings.isUnlocked(10, 1));
		Assert.False(Settings.isUnlocked(10, 0));
	}
}
