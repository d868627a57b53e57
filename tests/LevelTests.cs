using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Xunit.Abstractions;

public class LevelTests : GameTest
{
	readonly ITestOutputHelper log;
	public LevelTests(ITestOutputHelper log) { this.log = log; }
	static void Tap(string name) { Host.Tap(name); Host.Run(0.5f); }
	static CharacterClass Player() { return GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>(); }

	[Fact]
	public void Debug()
	{
		Tap("LevelSelection");
		Tap("Level1");
		Tap("Play");
		foreach (string l in Output.Where(l => !l.StartsWith("SCENE") && !l.StartsWith("Weapon") && !l.StartsWith("placed") && !l.StartsWith("sheath1")).Distinct()) log.WriteLine(l);
		for (int i = 0; i < 16; i++)
		{
			var sw = System.Diagnostics.Stopwatch.StartNew();
			CharacterClass p = Player();
			log.WriteLine(Time.time + " ts " + Time.timeScale + " pos " + p.transform.position + " path " + p.pathPosition + " n " + p.controlsPath.Count + " lives " + p.Lives + " cam " + Find<CameraControl>("CameraControls").GetCurrentCamera().name + " enemies " + Object.FindObjectsOfType<EnemyClass>().Length + " score " + Find<ScoreDisplay>("ScoreDisplay").GetScore());
			Host.Run(1);
			log.WriteLine("ms " + sw.ElapsedMilliseconds);
		}
		foreach (string l in Output.Where(l => !l.StartsWith("SCENE") && !l.StartsWith("Weapon") && !l.StartsWith("placed") && !l.StartsWith("sheath1")).Distinct()) log.WriteLine(l);
	}
}
