// The three scenes, built as the scene files would hold them (../shared/design.md, "The scenes").
// Art and sounds are blank placeholders with a name.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes {
	public static readonly List<Material> materials = new List<Material> {
		new Material("SM_aqua", new Color(0, 1, 1)), new Material("SM_black", new Color(0, 0, 0)),
		new Material("SM_blue", new Color(0, 0, 1)), new Material("SM_green", new Color(0, 1, 0)),
		new Material("SM_orange", new Color(1, 0.5f, 0)), new Material("SM_pink", new Color(1, 0.75f, 0.8f)),
		new Material("SM_purple", new Color(0.5f, 0, 0.5f)), new Material("SM_red", new Color(1, 0, 0)),
		new Material("SM_yellow", new Color(1, 1, 0)), new Material("SM_gold", new Color(1, 0.84f, 0)),
		new Material("SM_white", new Color(1, 1, 1)), new Material("SM_hyperblue", new Color(0.1f, 0.4f, 1)),
	};

	/// <summary>The material of a colour, for reading; other colours as they are.</summary>
	public static string Name(Color c) {
		var material = materials.FirstOrDefault(m => m.color.r == c.r && m.color.g == c.g && m.color.b == c.b);
		return material == null ? c.ToString() : material.name + (c.a < 1 ? $" (alpha {c.a:0.##})" : "");
	}

	public static void Build(int index) {
		if (index == 0) Loading();
		if (index == 1) Menu();
		if (index == 2) Run();
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "") {
		var label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Button Press(string name, GameObject parent, UnityAction onClick) {
		var button = Make(name, parent).AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void Loading() {
		var controller = Make("Controller");
		controller.AddComponent<saveHandler>();
		var settings = controller.AddComponent<persistedSettings>();
		settings.allMaterials = materials.ToList();
		settings.allMaterialsUnlocked = new List<MaterialData>();
		var logo = Make("Logo");
		logo.AddComponent<loadingZoom>().Animator = logo.AddComponent<Animator>();
	}

	static void Menu() {
		var camera = Make("Main Camera", null, 0, 10, -50);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var animator = camera.AddComponent<Animator>();
		var sound = camera.AddComponent<MenuSound>();
		sound.soundFileLoop = Clip("menu_loop");
		sound.soundFileReward = Clip("reward");
		sound.soundFileCHING = Clip("ching");

		var menu = Make("MenuCanv");
		var anim = menu.AddComponent<PlayAnim>();
		anim.animator = animator;
		Press("btn_Play", menu, anim.StartGame);
		Press("btn_Instructions", menu, anim.InstructionsPos);
		Press("btn_Menu", menu, anim.MenuPos);
		Press("btn_Menu2", menu, anim.MenuPos2);
		Press("btn_Custom", menu, anim.CustomPos);
		Press("btn_Custom2", menu, anim.CustomPos2);
		Press("btn_Shop", menu, anim.ShopPos);

		var chest = Make("chest", null, 0, 0, 40);
		var rotation = chest.AddComponent<chestRotation>();
		chest.AddComponent<randomLoot>();
		chest.AddComponent<ParticleSystem>();
		rotation.chestTop = Make("chestTop", chest, 0, 5, 40);
		rotation.chestBase = Make("chestBase", chest, 0, 0, 40);
		rotation.chestLid = Make("chestLid", chest, 0, 10, 40);
		rotation.chestLid.AddComponent<Rigidbody>().useGravity = false;
		rotation.chestPrice = 50;
		rotation.possibleRewardObjects = new List<GameObject>();
		rotation.allColours = new List<Material>();
		rotation.previewObjects = new[] { "ballPreview", "floorPreview", "bgPreview" }.Select(name => {
			var preview = Make(name);
			preview.AddComponent<Renderer>();
			preview.AddComponent<shopPreviewBehaviour>();
			return Engine.Prefab(preview);
		}).ToList();
		rotation.previewSpawnLocation = new Vector3(0, -140, 40);

		var shop = Make("ShopCanv");
		var ui = shop.AddComponent<MenuUI>();
		Label("Coins", shop);
		Label("txt_Open", Press("btn_ChestOpen", shop, rotation.onClick).gameObject, "Open chest: 50");
		Press("btn_back", shop, anim.MenuPos);
		ui.rewardPanel = Make("pnl_Reward", shop);
		Label("txt_item", ui.rewardPanel);
		Press("btn_close", ui.rewardPanel, ui.closeReward);
		ui.rewardPanel.SetActive(false);

		var custom = Make("CustomCanv");
		var panels = custom.AddComponent<ColourPanels>();
		var colours = custom.AddComponent<colourBlockBehaviour>();
		colours.lockSprite = new Sprite { name = "lock" };
		colours.allPanels = new List<GameObject>();
		var ballButton = Press("btn_ballColour", custom, () => panels.showPanel(0)).gameObject.AddComponent<colourBlockSelectedBehaviour>();
		Press("btn_floorColour", custom, () => panels.showPanel(1));
		Press("btn_bgColour", custom, () => panels.showPanel(2));
		panels.ballColourPanel = Palette("ball_panel", custom, ballButton);
		panels.floorColourPanel = Palette("floor_panel", custom, null);
		panels.bgColourPanel = Palette("bg_panel", custom, null);
	}

	static GameObject Palette(string name, GameObject parent, colourBlockSelectedBehaviour selected) {
		var panel = Make(name, parent);
		for (var i = 0; i < materials.Count; i++) {
			var index = i;
			var button = Make(i == 0 ? "btn_Colour_" : $"btn_Colour_ ({i})", panel, i * 10);
			button.AddComponent<Image>();
			var press = button.AddComponent<Button>();
			if (selected != null) press.onClick.AddListener(() => selected.changeColour(index));
		}
		panel.SetActive(false);
		return panel;
	}

	static GameObject Part(string name, GameObject parent, string tag, Material material, float size, float x = 0, float y = 0, float z = 0) {
		var go = Make(name, parent, x, y, z);
		go.tag = tag;
		go.AddComponent<Renderer>().material = material;
		go.AddComponent<Collider>().size = new Vector3(size, size, size);
		return go;
	}

	static void Run() {
		var core = Part("Blockcore", null, "Untagged", materials[10], 10);
		var terrain = core.AddComponent<generateNextTerrain>();
		terrain.CoreBlock = core;

		var block = Part("block", null, "block", materials[10], 10);
		block.GetComponent<Collider>().isTrigger = true;
		block.AddComponent<Rigidbody>().isKinematic = true;
		block.AddComponent<blockBehaviour>().blockMaterial = materials[10];
		block.AddComponent<colourControl>().allMaterials = materials.ToList();
		terrain.BlockPrefab = Engine.Prefab(block);

		var coin = Part("coin", null, "coin", materials[9], 4);
		coin.GetComponent<Collider>().isTrigger = true;
		coin.AddComponent<coinBehaviour>();
		terrain.coinPrefab = Engine.Prefab(coin);

		var player = Make("Player", null, 0, 5.5f, 0);
		player.tag = "player";
		player.AddComponent<Renderer>().material = materials[6];
		player.AddComponent<ParticleSystemRenderer>();
		player.AddComponent<ParticleSystem>();
		player.AddComponent<Rigidbody>().useGravity = false;
		player.AddComponent<Collider>().size = new Vector3(2, 2, 2);
		player.AddComponent<playerInfo>();
		var movement = player.AddComponent<playerMovement>();
		movement.playerObject = player;
		movement.playerSpeed = movement.basePlayerSpeed = 1.5f;
		movement.maxPlayerSpeed = 3;
		movement.soundFileClick1 = Clip("click1");
		movement.soundFileClick2 = Clip("click2");
		movement.soundFileLoop = Clip("game_loop");
		player.AddComponent<BallCollision>().soundFilePickUp = Clip("pickup");
		player.AddComponent<colourControl>().allMaterials = materials.ToList();

		var target = Make("Camera_target", null, 0, 5.5f, 0);
		target.AddComponent<cameraMovement>().playerObject = player;
		var camera = Make("Main Camera", target, -40, 60, -40);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<colourControl>().allMaterials = materials.ToList();

		var hud = Make("HUD");
		var hudUI = hud.AddComponent<UpdateUI>();
		Label("Score", hud);
		Label("Coins", hud);
		var death = Make("deathScreen");
		hudUI.DeathMenu = death;
		var deathUI = death.AddComponent<UpdateUI>();
		Label("Score", death);
		Label("Coins", death);
		Label("topScore", death);
		deathUI.DeathMenu = Make("pnl_menu", death);
		var anim = deathUI.DeathMenu.AddComponent<PlayAnim>();
		Press("btn_Retry", deathUI.DeathMenu, anim.StartGame);
		Press("btn_Menu", deathUI.DeathMenu, anim.LoadMainMenu);
	}
}
