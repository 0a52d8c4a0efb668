// Stand-in for the Unity engine (it can't run here): materials, renderers, cameras, animators,
// sound, input, logging, PlayerPrefs and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Material : Object {
		public Color color;
		public Material(string name, Color color) { this.name = name; this.color = color; }
		public Material(Material source) : this(source.name, source.color) { }
	}

	public class Renderer : Component {
		public Material material;
		public bool enabled = true;
	}

	public class ParticleSystemRenderer : Renderer { }

	/// <summary>Nothing is drawn here, so playing does nothing.</summary>
	public class ParticleSystem : Component {
		public void Play() { }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

	public class Camera : Behaviour {
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor;
	}

	public class Animator : Behaviour {
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetFloat(string name, float value) => parameters[name] = value;
		public void SetBool(string name, bool value) => parameters[name] = value;
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public void Play() => Console.WriteLine("sound: " + clip?.name);
	}

	public static class Input {
		public static bool GetMouseButtonDown(int button) => Engine.buttons.Contains(button);
		public static bool GetKeyDown(string name) => Engine.keys.Contains(name);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application {
		public static void Quit() => Engine.quit = true;
	}

	/// <summary>Ints and strings in one text file, a "key\tvalue" line each, written at each change.</summary>
	public static class PlayerPrefs {
		static string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity-stand-in", "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		public static string path {
			get => file;
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		static void Set(string key, string value) { Values[key] = value; Write(); }

		static void Write() {
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var s) && int.TryParse(s, out var v) ? v : defaultValue;
		public static void SetString(string key, string value) => Set(key, value);
		public static string GetString(string key) => Values.TryGetValue(key, out var s) ? s : "";
		public static void DeleteAll() { Values.Clear(); Write(); }
	}
}
