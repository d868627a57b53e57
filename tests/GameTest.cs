using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game from the start, as example/ does: the same scene builders, a saved-progress
/// file of its own, and the engine's printed lines kept in Output.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> Output = new List<string>();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
		Restart();
	}

	/// <summary>Quits and starts the game again: every object goes, the saved file stays.</summary>
	protected void Restart()
	{
		Host.Reset();
		Host.Output = Output.Add;
		Scenes.Register();
		Host.LoadScene("OpeningScene");
		Host.Run(1);
	}

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public void Dispose()
	{
		File.Delete(prefs);
	}
}
