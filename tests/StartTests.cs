/*
 * Checks the start of the game: the loading scene handing over to the menu, the Controller that
 * survives scene loads, and the save that carries progress from one start to the next. Progress is
 * written when the game goes to the background, by "pause" or by the end of Host.Run's input.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void LoadingScreenLeadsToTheMenuAfterTwoSecondsKeepingTheController() {
		// At 110 frames the loading scene is still up; by 125 the menu, scene 1, has replaced it.
		Do("frames 110");
		Assert.Equal(0, Engine.scene);
		Do("frames 15");
		Assert.Equal(1, Engine.scene);
		Assert.Null(GameObject.Find("Logo"));
		Assert.NotNull(GameObject.Find("Controller"));

		// Scene 0 loaded again brings no second Controller, and the first keeps its values.
		Settings.playerCurrency = 120;
		Engine.Load(0);
		Do("frames 1");
		Assert.Single(Engine.Live<persistedSettings>());
		Assert.Equal(120, Settings.playerCurrency);
	}

	[Fact]
	public void ProgressIsSavedInTheBackgroundAndReadBackAtTheNextStart() {
		ToMenu();
		// A fresh save starts with 75 coins and three unlocked colours.
		Assert.Equal(75, Settings.playerCurrency);
		Assert.Equal(3, Settings.allMaterialsUnlocked.Count);
		Assert.True(Settings.isUnlocked("SM_purple", 0) && Settings.isUnlocked("SM_white", 1) && Settings.isUnlocked("SM_purple", 2));

		Settings.playerCurrency = 120;
		Settings.topScore = 33;
		Settings.blockMaterialSelected = 3;
		Settings.unlockMaterial("SM_gold", 2);
		Do("pause");
		Restart();
		ToMenu();
		Assert.Equal(120, Settings.playerCurrency);
		Assert.Equal(33, Settings.topScore);
		Assert.Equal(3, Settings.blockMaterialSelected);
		Assert.True(Settings.isUnlocked("SM_gold", 2));
		Assert.Equal(4, Settings.allMaterialsUnlocked.Count);

		// The end of the input sends the game to the background too.
		Host.Run(new StringReader("frames 125\npress ShopCanv/btn_ChestOpen"));
		Restart();
		ToMenu();
		// The 120 saved coins less the chest's 50 leave 70, so the chest opened in Host.Run was
		// saved when its input ended.
		Assert.Equal(70, Settings.playerCurrency);
	}

	[Fact]
	public void EnterWipesTheSaveAndQuits() {
		ToMenu();
		Settings.playerCurrency = 500;
		Do("pause");
		// Enter makes Do return false; the restart then finds the default 75, not the saved 500,
		// so the save was wiped.
		Assert.False(Do("key enter"));
		Restart();
		ToMenu();
		Assert.Equal(75, Settings.playerCurrency);
	}
}
