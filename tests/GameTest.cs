using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, with its save in a file of its own and its output kept.</summary>
public abstract class GameTest : IDisposable {
	protected readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
	readonly TextWriter console = Console.Out;

	protected GameTest() {
		Console.SetOut(output);
		Restart();
	}

	public void Dispose() {
		Console.SetOut(console);
		File.Delete(prefs);
	}

	/// <summary>A new start of the game, reading the save from its file.</summary>
	protected void Restart() {
		PlayerPrefs.path = prefs;
		Host.Start();
	}

	protected bool Do(string command) => Host.Do(command);

	protected static T Find<T>(string path) => GameObject.Find(path).GetComponent<T>();

	protected static persistedSettings Settings => Find<persistedSettings>("Controller");

	/// <summary>Through the loading screen to the menu.</summary>
	protected void ToMenu() => Do("frames 125");

	protected void ToRun() {
		ToMenu();
		Do("press MenuCanv/btn_Play");
		Do("frames 1");
	}
}
