// Plays the game as the start does (Game.Launch / Game.Command, the start's own scene), in-process, and reads what it prints.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game is held in static state and each Launch replaces it, so tests run one at a time.
/// </summary>
static class Play
{
	static StringWriter w;
	public static string Out => w.ToString();
	public static string Dir;

	// A fresh game with its own data folder (a later "--data" in args wins).
	public static void Launch(params string[] args)
	{
		w = new StringWriter();
		// A new GUID folder per launch keeps one test's save out of another.
		Dir = Path.Combine(Path.GetTempPath(), "potato-tests", Guid.NewGuid().ToString("N"));
		Game.Launch(new[] { "--data", Dir }.Concat(args).ToArray(), w);
	}

	public static void Do(params string[] lines) { foreach (string l in lines) Game.Command(l); }
	// No exception, neither in a command (printed) nor in the game's own frames (logged by the host).
	public static void NoException()
	{
		Assert.DoesNotContain("exception:", Out);
		Assert.Empty(Host.errors);
	}
	/// <summary>
	/// Substring(9) drops "message: ", and the trim also handles CRLF output.
	/// </summary>
	public static string[] Messages => Out.Split('\n').Where(l => l.StartsWith("message: ")).Select(l => l.Substring(9).TrimEnd('\r')).ToArray();
	public static int Sounds(string clip) => Out.Split('\n').Count(l => l.TrimEnd('\r') == "sound: " + clip);
	public static GameObject Obj(string name) => Host.objects.First(g => g.name == name);
	public static ItemData Item(string name) => HoldResources.thingMakerList.Find(name).GetComponent<ItemData>();
	/// <summary>
	/// Returns null once an idea is bought or while it is not listed. Item, by contrast, throws
	/// when the item is missing.
	/// </summary>
	public static ResearchData Idea(string name) => HoldResearch.ideaList.Find(name)?.GetComponent<ResearchData>();
	/// <summary>
	/// Returns the newest thing of that type.
	/// </summary>
	public static PhysicsObject Thing(string type) => PhysicsController.physObjects.Last(p => p.type == type);
	public static float Alpha(GameObject g) => g.GetComponent<CanvasGroup>().alpha;

	// A thing made on planet four, placed where Saturn's force field (switched on) meets it and the planet doesn't.
	public static PhysicsObject HitForceField()
	{
		Do("click ItemPlanetMasher");
		PhysicsObject p = PhysicsController.physObjects.Last();
		ForceField ff = GameController.holdResearch.forceField;
		ff.forceFieldActive = true;
		// Takes lossyScale.x as a diameter and averages the two radii: a field of 10 and a planet
		// of 6 give 4 up, outside the planet's 3 and inside the field's 5.
		p.transform.position = ff.transform.position + Vector3.up * (ff.transform.lossyScale.x + PhysicsController.saturnPV.transform.lossyScale.x) / 4;
		Do("wait 0.1");
		return p;
	}
}
