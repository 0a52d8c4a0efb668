// The start: does the engine's part. It loads scene 0, then runs frames on the commands read from
// standard input, one a line (README.md lists them).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	public static void Main() => Run(Console.In);

	public static void Start() {
		Engine.Reset();
		Physics.gravity = new Vector3(0, -97.1f, 0);
		Engine.build = Scenes.Build;
		Engine.Load(0);
	}

	/// <summary>Runs the commands until the input ends (the game then goes to the background) or the game quits.</summary>
	public static void Run(TextReader input) {
		Start();
		string line;
		while ((line = input.ReadLine()) != null)
			if (!Do(line)) return;
		Engine.SendAll("OnApplicationPause", true);
	}

	/// <summary>Carries out one command; false once the game has quit.</summary>
	public static bool Do(string line) {
		var words = line.Trim().Split(' ', 2);
		var arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
			case "frames":
				for (var i = int.Parse(arg); i > 0 && !Engine.quit; i--) Engine.Frame();
				break;
			case "click":
				Engine.Click(0);
				Engine.Frame();
				break;
			case "key":
				Engine.Key(arg);
				Engine.Frame();
				break;
			case "press":
				var button = GameObject.Find(arg)?.GetComponent<Button>();
				if (button == null || !button.enabled) { Console.WriteLine("no active button at " + arg); break; }
				button.onClick.Invoke();
				Engine.Frame();
				break;
			case "pause":
				Engine.SendAll("OnApplicationPause", true);
				break;
			case "look":
				Look();
				break;
			case "":
				break;
			default:
				Console.WriteLine("commands: frames N, click, key NAME, press PATH, pause, look");
				break;
		}
		return !Engine.quit;
	}

	static void Look() {
		Console.WriteLine("scene " + Engine.scene);
		foreach (var a in Engine.Live<Animator>().Where(a => a.parameters.Count > 0))
			Console.WriteLine($"animator {a.gameObject.path}: " + string.Join(", ", a.parameters.Select(p => p.Key + "=" + p.Value)));
		foreach (var t in Engine.Live<Text>())
			Console.WriteLine($"text {t.gameObject.path}: {t.text}" + (t.color.a < 1 ? $" (alpha {t.color.a:0.##})" : ""));
		foreach (var r in Engine.Live<Renderer>().Where(r => r.enabled))
			Console.WriteLine($"renderer {r.gameObject.path} {r.transform.position} {r.material?.name}");
		foreach (var b in Engine.Live<Button>())
			Console.WriteLine($"button {b.gameObject.path}: {Scenes.Name(b.colors.normalColor)}");
		foreach (var i in Engine.Live<Image>().Where(i => i.sprite != null))
			Console.WriteLine($"lock {i.gameObject.path}");
		foreach (var c in Engine.Live<Camera>().Where(c => c.clearFlags == CameraClearFlags.SolidColor))
			Console.WriteLine($"background {Scenes.Name(c.backgroundColor)}");
	}
}
