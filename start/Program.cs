// The start: the host's part (what Unity's player does around the game's scripts). Program reads the options,
// sets the device up (platform, screen, language, data folder), loads the scene (GameScene), then plays it: one
// command a line from standard input (wait, click, hover, leave, key, away, resize, show, quit), printing each
// message the word outputter shows and each sound played. Game is the same, in-process, for the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Runs one game on the console: Launch with the command-line arguments, then one command per
	/// input line until a quit command or the end of input.
	/// </summary>
	public static void Main(string[] args)
	{
		Game.Launch(args, Console.Out);
		string line;
		while (!Game.quit && (line = Console.ReadLine()) != null) Game.Command(line);
		// When input runs out without a quit command, quit still runs, so Host.Quit happens before
		// the process ends.
		if (!Game.quit) Game.Command("quit");
	}
}

public static class Game
{
	/// <summary>
	/// Set by the quit command; Main stops reading input once it is true.
	/// </summary>
	public static bool quit;
	/// <summary>
	/// Every report line goes here: messages, sounds, errors and show output.
	/// </summary>
	static TextWriter o;
	/// <summary>
	/// Message objects already printed, so each one is written once however many frames it stays in
	/// the list.
	/// </summary>
	static HashSet<GameObject> seen = new HashSet<GameObject>();
	/// <summary>
	/// Static fields with their values as first recorded; null until the first FreshStatics call.
	/// </summary>
	static List<(FieldInfo f, object v)> statics;
	/// <summary>
	/// Used for every number parsed from arguments and commands, so "1.5" means one and a half
	/// whatever the machine's locale.
	/// </summary>
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;

	/// <summary>
	/// Order matters: Host and the game's statics are reset first and the options are applied
	/// after, so a value set by an option such as --power is not wiped by the reset.
	/// </summary>
	public static void Launch(string[] args, TextWriter output)
	{
		o = output;
		quit = false;
		Host.Reset();
		FreshStatics();
		Application.persistentDataPath = Directory.GetCurrentDirectory();
		GameScene.planet = "planetOne";
		float power = 0;
		// Options come in pairs; an option left without a value at the end is skipped silently.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			string v = args[i + 1];
			switch (args[i])
			{
			// "Android" and "iOS" pick those platforms; any other value gives WindowsPlayer.
			case "--platform": Application.platform = v == "Android" ? RuntimePlatform.Android : v == "iOS" ? RuntimePlatform.IPhonePlayer : RuntimePlatform.WindowsPlayer; break;
			// The value has the form WIDTHxHEIGHT, e.g. 1080x1920, and the screen is set windowed.
			case "--screen": int[] s = Size(v); Screen.SetResolution(s[0], s[1], false); break;
			case "--dpi": Screen.dpi = float.Parse(v, inv); break;
			case "--device": SystemInfo.deviceModel = v; break;
			// Matching ignores case, so "french" and "French" both give SystemLanguage.French.
			case "--language": Application.systemLanguage = Enum.Parse<SystemLanguage>(v, true); break;
			// The folder is created if it does not exist, and its full path becomes the persistent
			// data path that LoadSaveFile writes under.
			case "--data": Application.persistentDataPath = Directory.CreateDirectory(v).FullName; break;
			case "--power": power = float.Parse(v, inv); break;
			case "--planet": GameScene.planet = v; break;
			// An unknown option is reported, and the remaining options are still read.
			default: o.WriteLine("error: unknown option " + args[i]); break;
			}
		}
		// Applied after the reset and before the scene loads, so the scene starts with this power.
		HoldResources.power = power;
		HoldResearch.ruinsRevealed = true;
		// Each sound the host reports is printed as "sound: " followed by the clip name.
		Host.onSound = clip => o.WriteLine("sound: " + clip.name);
		// Registered as the scene builder, so a scene reload inside the game runs GameScene.Build
		// again.
		Host.scene = GameScene.Build;
		seen.Clear();
		Host.LoadScene();
		// One frame after loading lets the scene's first updates run and prints any messages they
		// add.
		Frame();
	}

	// A second launch in the same process starts from the game's statics as they were before the first.
	static void FreshStatics()
	{
		// Collects every static field that is neither const nor readonly from each non-generic
		// type without a namespace in the game's assembly.
		var all = typeof(GameController).Assembly.GetTypes().Where(t => t.Namespace == null && !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly);
		// The first call records the values; later calls write them back. A recorded value that is
		// a non-array ICollection, such as a List or Queue, is replaced by a new empty instance of
		// its type, so the previous run's contents are not carried over. Arrays are written back
		// as the same array object.
		if (statics == null) statics = all.Select(f => (f, f.GetValue(null))).ToList();
		else foreach (var (f, v) in statics)
			f.SetValue(null, v is ICollection && !(v is Array) ? Activator.CreateInstance(v.GetType()) : v);
	}

	/// <summary>
	/// Splits "WIDTHxHEIGHT" on the x, e.g. "800x600" gives {800, 600}; a part that is not a number
	/// throws FormatException.
	/// </summary>
	static int[] Size(string v) => v.Split('x').Select(int.Parse).ToArray();

	/// <summary>
	/// Advances the host one frame, then prints the text of every message object under woVert that
	/// has not been printed before, in list order.
	/// </summary>
	static void Frame()
	{
		Host.Frame();
		UIController u = GameController.uiController;
		// There is nothing to read until a scene has set the UI controller.
		if (u == null) return;
		foreach (Transform m in u.woVert.transform)
			if (seen.Add(m.gameObject) && m.GetComponent<Text>() is Text t) o.WriteLine("message: " + t.text);
	}

	/// <summary>
	/// The argument is an object's name, optionally followed by '/' and a path below it, e.g.
	/// "Power Spender/Thing Maker Button".
	/// </summary>
	static GameObject Find(string name)
	{
		string[] path = name.Split('/', 2);
		// Objects that are not active in the hierarchy are skipped, and the first active match
		// whose path resolves wins; if none does, an error is printed and null is returned.
		foreach (GameObject g in Host.objects)
			if (g.name == path[0] && g.activeInHierarchy)
			{
				Transform t = path.Length > 1 ? g.transform.Find(path[1]) : g.transform;
				if (t != null) return t.gameObject;
			}
		o.WriteLine("error: no active object named " + name);
		return null;
	}

	/// <summary>
	/// Searches depth-first: the object itself, then each child subtree in order. The first enabled
	/// Button on an active object is returned; e.g. "Thing Maker List/ItemSolar" finds the Make
	/// button under Extra Info/Button Outter.
	/// </summary>
	static Button ButtonIn(Transform t)
	{
		Button b = t.GetComponent<Button>();
		if (b != null && b.enabled && t.gameObject.activeInHierarchy) return b;
		foreach (Transform c in t) if ((b = ButtonIn(c)) != null) return b;
		return null;
	}

	// As Unity's player, an exception in the game's code is reported and the game goes on.
	public static void Command(string line)
	{
		// Any exception from a command is printed, and the next command still runs.
		try { Run(line); }
		catch (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			// Nested TargetInvocationException wrappers from reflection are peeled off first. The
			// trace part is the first stack frame whose path contains /src/, or nothing when there
			// is none.
			o.WriteLine($"exception: {e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n').FirstOrDefault(l => l.Contains("/src/"))?.Trim()}");
		}
	}

	static void Run(string line)
	{
		// The first word is the command; everything after the first space, trimmed, is its
		// argument.
		string[] w = line.Trim().Split(' ', 2);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		GameObject g;
		switch (w[0])
		{
		case "": return;
		case "wait":
			// Seconds become frames at the target frame rate, or at 60 when none is set; e.g.
			// "wait 1.5" at 60 runs 90 frames, each of which prints new messages.
			int n = Mathf.RoundToInt(float.Parse(arg, inv) * (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60));
			for (int i = 0; i < n; i++) Frame();
			return;
		case "click":
			if ((g = Find(arg)) == null) return;
			Button b = ButtonIn(g.transform);
			if (b == null) { o.WriteLine("error: no active button on or under " + arg); return; }
			// A CanvasGroup on the button or on any ancestor that is not interactable, or does not
			// block raycasts, refuses the click; alpha is not checked.
			for (Transform t = b.transform; t != null; t = t.parent)
				if (t.GetComponent<CanvasGroup>() is CanvasGroup c && (!c.interactable || !c.blocksRaycasts)) { o.WriteLine("error: " + arg + " is under a canvas group that takes no clicks"); return; }
			b.onClick.Invoke();
			break;
		case "hover":
		case "leave":
			if ((g = Find(arg)) == null) return;
			if (w[0] == "hover") Host.PointerEnter(g); else Host.PointerExit(g);
			break;
		case "key":
			// This TryParse overload is case-sensitive, so the name must match a KeyCode exactly,
			// e.g. Escape.
			if (!Enum.TryParse(arg, out KeyCode k)) { o.WriteLine("error: unknown key " + arg); return; }
			Host.KeyDown(k);
			break;
		case "away":
			Host.Pause(true);
			// Between pause and focus, the recorded close time moves back by the given seconds, so
			// on focus the game sees that much time away; e.g. "away 3600" is one hour.
			GameController.timeClose = GameController.timeClose.AddSeconds(-double.Parse(arg, inv));
			Host.Focus(true);
			break;
		case "resize":
			int[] s = Size(arg);
			Screen.SetResolution(s[0], s[1], false);
			break;
		// Show prints the state without advancing a frame.
		case "show": Show(); return;
		// No frame follows; Main stops reading input once quit is set.
		case "quit": Host.Quit(); quit = true; return;
		default: o.WriteLine("error: unknown command " + w[0]); return;
		}
		// Every command that reaches here, from click through resize, is followed by one frame so
		// its effects and any new messages show.
		Frame();
	}

	static string Open(bool b) => b ? "open" : "closed";

	/// <summary>
	/// Prints a snapshot of the state, one topic per line, then one line for each active physics
	/// body.
	/// </summary>
	static void Show()
	{
		UIController u = GameController.uiController;
		GameController gc = GameController.gameController;
		PotatoProjectiles pp = GameController.potatoProjectiles;
		o.WriteLine($"power: {HoldResources.power:n0} {u.staticUnits.text}, {u.staticPerSecond.text}");
		o.WriteLine($"ship: {gc.shipStatusSpan.text} | {u.infoOrbit.text}");
		o.WriteLine($"sun: mass {PhysicsController.sol.rb.mass:n0}, target {pp.targetSunMass:n0}, scale {PhysicsController.sol.transform.localScale.x:0.#} | {pp.sunMassDataText.text}");
		o.WriteLine("view: " + (GameController.pvCameraAnchor.activeSelf ? "Planet Looker" : "System Peeker"));
		// Tabs are judged by CanvasGroup alpha: both are named when both alphas are above zero;
		// otherwise Thing Maker if it shows, and Idea Lister in every other case.
		bool tm = GameController.thingMakerContent.GetComponent<CanvasGroup>().alpha > 0, il = GameController.ideaListerContent.GetComponent<CanvasGroup>().alpha > 0;
		o.WriteLine("tab: " + (tm && il ? "Thing Maker and Idea Lister" : tm ? "Thing Maker" : "Idea Lister"));
		// Lists active, unresearched ideas from top to bottom by descending local y. An idea whose
		// description alpha is above 0.5 is also printed with its description text.
		var ideas = HoldResearch.ideaList.Cast<Transform>().Select(t => t.GetComponent<ResearchData>()).Where(r => r.gameObject.activeSelf && !r.researched).OrderBy(r => -r.transform.localPosition.y);
		o.WriteLine("ideas: " + string.Join("; ", ideas.Select(r => $"{r.name} \"{r.titleSpan.text}\" {r.costSpan.text}"
			+ (r.descriptionSpan.GetComponent<CanvasGroup>().alpha > 0.5f ? $" (expanded: {r.descriptionSpan.text})" : ""))));
		var things = HoldResources.thingMakerList.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<ItemData>());
		o.WriteLine("things: " + string.Join("; ", things.Select(i => $"{i.name} {i.count}")));
		o.WriteLine($"quit dialog: {Open(gc.quitModal.activeSelf)}, settings: {Open(Options.settingsOpen)}, autosave: {(GameController.saveEnabled ? "on" : "off")}{(GameController.endingOnePlayed ? ", ending one played" : "")}");
		o.WriteLine($"layout: platform {UIController.platStr}, device {UIController.deviceStr}, screen {UIController.screenWidth}x{UIController.screenHeight}, section {UIController.sectionWidth:0}x{UIController.sectionHeight:0}, text tiny {u.typeTiny} title {u.typeTitle} large {u.typeLarge} watts {u.typeWatts}, language {Localise.language}");
		foreach (GameObject g in Host.objects)
			if (g.GetComponent<PhysicsObject>() is PhysicsObject p && g.activeInHierarchy)
			{
				Transform root = p.transform;
				while (root.parent != null) root = root.parent;
				// Positions are relative to the body's topmost ancestor, e.g. the hopper placed at
				// (0, 21, 0) in Planet View prints as (0.0, 21.0, 0.0) before it moves.
				Vector3 v = p.transform.position - root.position;
				o.WriteLine($"  {p.type} ({v.x:0.0}, {v.y:0.0}, {v.z:0.0}) mass {p.rb.mass:0.##}{(p.landed ? " landed" : "")}, {root.name}");
			}
	}
}
