// One test for each job the game does, played through the start as a player would.
using System.IO;
using System.Linq;
using ArabicSupport;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test calls Launch with command-line style flags, drives play with Do steps and checks the
/// game's statics; each one ends with NoException.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Read on each use, so it follows GameController after a relaunch or a resize that replaces
	/// it.
	/// </summary>
	static UIController U => GameController.uiController;

	[Fact]
	public void ScreenLayoutAtStart()
	{
		// No --platform flag is given, so the platform string is expected to be "Computer".
		Launch("--screen", "1920x1080", "--dpi", "96", "--language", "French");
		Assert.Equal("Computer", UIController.platStr);
		Assert.Equal("FR", Localise.language);
		// 3.6 millimetres at 96 dots per inch: 3.6 * 96 / 25.4 = 13.6, rounded to 14 pixels.
		Assert.Equal(Mathf.RoundToInt(3.6f * 96 / 25.4f), U.typeTiny);
		float s = UIController.sectionWidth;
		// Both sides are compared after rounding, since the float section size is not exact; at
		// 1920x1080 it is 356 by 358.
		Assert.Equal((356, 358), (Mathf.RoundToInt(s), Mathf.RoundToInt(UIController.sectionHeight)));
		Assert.Equal(new Vector2(s, UIController.sectionHeight), U.woScreen.sizeDelta);
		// 960 is half the 1920 width. With s near 356, the world screen sits at x 782 and the info
		// screen at -782, mirrored about the centre.
		Assert.Equal(960 - s / 2, U.woScreen.anchoredPosition.x);
		Assert.Equal(s / 2 - 960, U.infoScreen.anchoredPosition.x);
		NoException();
	}

	[Fact]
	public void WindowResize()
	{
		Launch("--screen", "1920x1080", "--power", "120000");
		Do("click System Peeker Button", "click PlanetBooster", "click ItemSpudGun");
		GameController before = GameController.gameController;
		Do("resize 1280x720", "wait 3");
		// The resize is expected to leave a new GameController in the static field, not the old
		// one.
		Assert.NotSame(before, GameController.gameController);
		Assert.Equal(1280, UIController.screenWidth);
		// The same layout rule at the new width: 640 - s / 2.
		Assert.Equal(1280 / 2f - UIController.sectionWidth / 2, U.woScreen.anchoredPosition.x);
		// The sun's mass is read after the resize and must not change over the next 6 seconds.
		float mass = PhysicsController.sol.rb.mass;
		Do("wait 6");
		Assert.Equal(mass, PhysicsController.sol.rb.mass);
		NoException();
	}

	[Fact]
	public void EscapeKey()
	{
		Launch();
		GameObject quit = GameController.gameController.quitModal;
		// Escape opens the quit dialog, and a second Escape closes it.
		Do("key Escape");
		Assert.True(quit.activeSelf);
		Do("key Escape");
		Assert.False(quit.activeSelf);
		// With settings open, Escape closes settings instead of opening the quit dialog.
		Do("click Settings Button", "key Escape");
		Assert.False(Options.settingsOpen);
		Assert.False(U.settingsBg.gameObject.activeSelf);
		Assert.False(quit.activeSelf);
		// Three click sounds are expected over these four inputs.
		Assert.Equal(3, Sounds("click"));
		NoException();
	}

	[Fact]
	public void Saving()
	{
		Launch("--language", "French");
		string dir = Dir, file = Path.Combine(dir, "dataThing.dat");
		// Without Autosave, time away writes no save file.
		Do("away 1");
		Assert.False(File.Exists(file));
		Do("click Settings Button", "click Autosave", "away 1");
		Assert.True(File.Exists(file));
		// Deleted so that the check after quit shows quitting writes the file again.
		File.Delete(file);
		Do("quit");
		Assert.True(File.Exists(file));
		NoException();
		// On a relaunch from the same folder, the saved French setting wins over the German flag.
		Launch("--data", dir, "--language", "German");
		Assert.Equal("FR", Localise.language);
		NoException();
		// A file cut short: the language comes from the system, and the layout is still made.
		byte[] saved = File.ReadAllBytes(file);
		// The range slice keeps the first half of the bytes, e.g. 300 of 600, so the file cannot
		// be read back whole.
		File.WriteAllBytes(file, saved[..(saved.Length / 2)]);
		Launch("--data", dir, "--language", "German");
		Assert.Equal("GE", Localise.language);
		Assert.Equal(Mathf.RoundToInt(3.6f * 96 / 25.4f), U.typeTiny);
		NoException();
	}

	[Fact]
	public void IdleProgress()
	{
		Launch("--power", "20");
		// Two solar things are made, followed by 600 seconds away and 7 seconds of play.
		Do("click ItemSolar", "click ItemSolar", "away 600", "wait 7");
		// The message's 1,200 watts over 600 seconds is 2 watts a second; the 20-watt range leaves
		// room for the 7 seconds of play after returning.
		Assert.InRange(HoldResources.power, 1200, 1220);
		Assert.Contains("Your things kept working while you were away: 1,200 watts gained. A Power Battery could hold more.", Messages);
		Assert.Contains("The ruins are fully analysed.", Messages);
		Assert.NotNull(Idea("PowerBattery01"));
		Assert.NotNull(Idea("PodModule"));
		NoException();
	}

	[Fact]
	public void PlanetLookerSystemPeeker()
	{
		Launch();
		Do("click System Peeker Button", "wait 2");
		Assert.True(GameController.svCameraAnchor.activeSelf);
		Assert.False(GameController.pvCameraAnchor.activeSelf);
		Assert.Equal("The System Peeker is online.", Messages[0]);
		Assert.NotNull(Idea("PlanetBooster"));
		Do("click Planet Looker Button", "click System Peeker Button");
		// One Planet Looker click and two System Peeker clicks give one sound each.
		Assert.Equal(1, Sounds("uiPlanetLooker"));
		Assert.Equal(2, Sounds("uiSystemPeeker"));
		// Opening the System Peeker a second time must not add a second PlanetBooster entry.
		Assert.Single(HoldResearch.ideaList.Cast<Transform>(), t => t.name == "PlanetBooster");
		NoException();
	}

	[Fact]
	public void ThingMakerIdeaListerTabs()
	{
		Launch("--platform", "Android", "--screen", "1080x1920", "--dpi", "440", "--power", "10");
		GameObject tm = GameController.thingMakerContent, il = GameController.ideaListerContent;
		// Alpha pairs are (Thing Maker, Idea Lister): 1 shows a panel and 0 hides it.
		Assert.Equal((1f, 0f), (Alpha(tm), Alpha(il)));
		foreach (string panel in new[] { "ps", "il" })
		{
			// While currentPanel is "ps" or "il", clicking Idea Lister leaves the Thing Maker
			// shown.
			GameController.bootUpControl.currentPanel = panel;
			Do("click Idea Lister Button");
			Assert.Equal((1f, 0f), (Alpha(tm), Alpha(il)));
		}
		// Only with currentPanel empty does the click switch to the Idea Lister.
		GameController.bootUpControl.currentPanel = "";
		Do("click Idea Lister Button", "click ItemSolar");
		Assert.Equal((0f, 1f), (Alpha(tm), Alpha(il)));
		// ItemSolar is clicked while the Thing Maker is hidden, so nothing is made and an error
		// line is written.
		Assert.Equal(0, Item("ItemSolar").count);
		Assert.Contains("error: ItemSolar", Out);
		Do("click Thing Maker Button");
		Assert.Equal((1f, 0f), (Alpha(tm), Alpha(il)));
		// One uiIdeaLister sound over three Idea Lister clicks, and one uiThingMaker sound for the
		// switch back.
		Assert.Equal(1, Sounds("uiIdeaLister"));
		Assert.Equal(1, Sounds("uiThingMaker"));
		NoException();
	}

	[Fact]
	public void MakingAThing()
	{
		Launch("--power", "150");
		Do("click ItemProbetato");
		Assert.Equal(1, Item("ItemProbetato").count);
		// 150 minus the probetato's cost leaves 50 to 51 watts, so the cost is about 100.
		Assert.InRange(HoldResources.power, 50, 51);
		PhysicsObject p = Thing("probetato");
		Assert.Same(PhysicsController.planetOnePv, p.gravSource);
		Assert.Same(GameController.orbitingProbeHold, p.transform.parent);
		// A second click with about 50 watts left makes nothing more and plays uiDisabled.
		Do("click ItemProbetato");
		Assert.Equal(1, Item("ItemProbetato").count);
		Assert.Equal(1, Sounds("uiDisabled"));
		Vector3 at = p.transform.position;
		Do("wait 5");
		Assert.False(p.landed);
		Assert.True(Vector3.Distance(at, p.transform.position) > 1);
		NoException();
	}

	[Fact]
	public void ResearchingAnIdea()
	{
		Launch("--power", "16000000");
		ResearchData escape = Idea("EscapePlanetFour"), enter = Idea("EnterPlanetFour");
		Assert.Equal("15,000,000 watts", escape.costSpan.text);
		// Color32 bytes become Color by dividing by 255; for example, 194 becomes about 0.76.
		Assert.Equal((Color)new Color32(0, 255, 194, 255), escape.costSpan.color);
		Assert.Equal((Color)new Color32(255, 223, 90, 255), enter.costSpan.color);
		// Hovering fades the description in over the wait and leaving fades it out, so it is
		// checked against 0.9 and 0.1 rather than exact alphas.
		Do("hover EscapePlanetFour", "wait 1");
		Assert.True(Alpha(escape.descriptionSpan.gameObject) > 0.9f);
		Do("leave EscapePlanetFour", "wait 1");
		Assert.True(Alpha(escape.descriptionSpan.gameObject) < 0.1f);
		Do("click EscapePlanetFour");
		// 16,000,000 minus the 15,000,000 cost leaves 1,000,000; the extra 100 allows for gain
		// during play.
		Assert.InRange(HoldResources.power, 1000000, 1000100);
		Assert.Null(Idea("EscapePlanetFour"));
		// With EscapePlanetFour gone from the list, EnterPlanetFour is expected at local y 0.
		Assert.Equal(0f, enter.transform.localPosition.y);
		Assert.Equal(1, Sounds("uiResearch"));
		NoException();
	}

	[Fact]
	public void PlanetBoosterToBlackHole()
	{
		Launch("--power", "300000");
		// Two spud guns and a potato launcher fire for 70 seconds, and by then the sun must be
		// past its target mass.
		Do("click System Peeker Button", "click PlanetBooster", "click ItemSpudGun", "click ItemSpudGun", "click ItemPotatoLauncher", "wait 70");
		Assert.True(HoldResearch.boosterActivated);
		Assert.Equal(1, Sounds("sfxBoosterActivate"));
		string[] fired = GameController.sunPotatoHold.Cast<Transform>().Select(t => t.name).ToArray();
		Assert.Contains("Spud(Clone)", fired);
		Assert.Contains("Potato(Clone)", fired);
		// Once firing is done, every laser's side material must be faded below half alpha.
		Assert.All(PotatoProjectiles.lasers, l => Assert.True(l.laserSides.transform.GetChild(0).GetComponent<MeshRenderer>().material.color.a < 0.5f));
		Assert.True(PotatoProjectiles.massReached);
		Assert.True(PhysicsController.sol.rb.mass >= GameController.potatoProjectiles.targetSunMass);
		Assert.Contains("The sun is now a black hole.", Messages);
		Assert.InRange(PhysicsController.sol.transform.localScale.x, 2, 3);
		Assert.Equal("Approach Event Horizon", Idea("ApproachEventHorizon").titleSpan.text);
		Assert.Contains(GameController.physicsController.particleHoldSystemView.Cast<Transform>(), t => t.gameObject.activeSelf);
		NoException();
	}

	[Fact]
	public void ApproachEventHorizonToTimeTravel()
	{
		Launch("--power", "1100000000");
		Do("click System Peeker Button", "click PlanetBooster", "click ItemSpudGun");
		PhysicsObject sol = PhysicsController.sol;
		// Puts the sun one mass unit below targetSunMass, e.g. 999 for a target of 1000, before 20
		// seconds of spud gun fire.
		sol.rb.mass = GameController.potatoProjectiles.targetSunMass - 1;
		Do("wait 20", "click ApproachEventHorizon", "wait 50");
		Assert.True(PhysicsController.horizonReached);
		Assert.Equal(1, Sounds("sfxTimeTravelHole"));
		Assert.Equal(5, GameController.shipStatus);
		// Precision 0 compares power after rounding to whole watts, so any value below about 0.5
		// in size passes.
		Assert.Equal(0, HoldResources.power, 0);
		// sol still holds the old sun; == with null is true for a destroyed UnityEngine.Object,
		// and the next line reads a new sun from PhysicsController.
		Assert.True(sol == null);
		Assert.Equal(HoldPrefabs.sol.GetComponent<Rigidbody>().mass, PhysicsController.sol.rb.mass);
		Assert.Equal(0, HoldResources.thingMakerList.childCount);
		Assert.NotNull(Idea("ReturnToEarthAgain"));
		Do("click ReturnToEarthAgain");
		Transform hopper = PhysicsController.hopper.transform, planet = PhysicsController.planetOnePv.transform;
		// Two touching spheres have centres half of one scale plus half of the other apart, e.g.
		// scales 10 and 1 give 5.5; the hopper must sit within 0.1 of that.
		float surface = planet.localScale.y / 2 + hopper.localScale.y / 2;
		Assert.InRange(Vector3.Distance(hopper.position, planet.position), surface - 0.1f, surface + 0.1f);
		NoException();
	}

	[Fact]
	public void SunTakesPlanetsIn()
	{
		Launch();
		PhysicsObject mercury = PhysicsController.mercury;
		// The expected sun mass is the sum of both masses, taken before the fall.
		float mass = PhysicsController.sol.rb.mass + mercury.rb.mass;
		// Zeroing Mercury's velocity removes its orbital motion, so within 4 seconds it reaches
		// the sun.
		mercury.rb.velocity = Vector3.zero;
		Do("wait 4");
		Assert.Contains("Mercury has fallen into the sun.", Messages);
		Assert.Equal(mass, PhysicsController.sol.rb.mass);
		// Mercury is destroyed, so == with null gives true.
		Assert.True(mercury == null);
		NoException();
	}

	[Fact]
	public void GravityAndLanding()
	{
		Launch("--power", "100");
		Do("click ItemProbetato");
		PhysicsObject p = Thing("probetato");
		// Zero velocity lets the probetato fall to planet one within the 40-second wait.
		p.rb.velocity = Vector3.zero;
		Do("wait 40");
		Assert.True(p.landed);
		Assert.Same(GameController.landedProbeHold, p.transform.parent);
		Assert.DoesNotContain(p, PhysicsController.physObjects);
		Assert.False(p.GetComponent<TrailRenderer>().enabled);
		NoException();
	}

	[Fact]
	public void SaturnsForceField()
	{
		Launch("--planet", "planetFour", "--power", "200000");
		MeshRenderer field = GameController.holdResearch.forceField.GetComponent<MeshRenderer>();
		Do("click ItemPlanetMasher");
		// One planet masher makes 3,000 a second until it is destroyed.
		Assert.Equal("3,000/s", U.staticPerSecond.text);
		int flips = 0;
		// Samples the field once a second for 30 seconds. 14 to 16 changes is about one switch
		// every 2 seconds; a switch and a switch back within one second would go uncounted.
		for (int i = 0; i < 30; i++)
		{
			bool on = field.enabled;
			Do("wait 1");
			if (on != field.enabled) flips++;
		}
		Assert.InRange(flips, 14, 16);
		Assert.Equal(0, Item("ItemPlanetMasher").count);
		Assert.Equal("0/s", U.staticPerSecond.text);
		Assert.Equal(1, Sounds("sfxSaturnForcefield"));
		Assert.Contains("A thing hit Saturn's force field and was destroyed.", Messages);
		NoException();
	}

	[Fact]
	public void EnterAndEscapePlanetFour()
	{
		Launch("--power", "40000000");
		ForceField ff = GameController.holdResearch.forceField;
		Do("click EnterPlanetFour", "wait 3");
		Assert.True(ff.forceFieldDisabled);
		Assert.False(ff.forceFieldActive || ff.GetComponent<MeshRenderer>().enabled);
		// With Autosave on, escaping planet four leaves a save file, after which saving is turned
		// off.
		Do("click Settings Button", "click Autosave", "click EscapePlanetFour");
		Assert.True(File.Exists(Path.Combine(Dir, "dataThing.dat")));
		Assert.False(GameController.saveEnabled);
		Assert.True(GameController.endingOnePlayed);
		// The ending's clone is named the way Instantiate names copies: the prefab's name plus
		// "(Clone)".
		Assert.Contains(GameController.gameController.endingHold.Cast<Transform>(), t => t.name == HoldPrefabs.endingOne.name + "(Clone)");
		NoException();
	}

	[Fact]
	public void OtherIdeas()
	{
		Launch("--power", "30010");
		// One solar thing, then 1000 seconds away, then two ideas bought.
		Do("click ItemSolar", "away 1000", "click PowerBattery01", "click PodModule");
		Assert.InRange(HoldResources.power, 1000, 1010);
		Assert.Same(PhysicsController.hopper.transform, PhysicsController.hopperPod.transform.parent);
		// The rise from about 1,000 to about 6,000 over 5,000 seconds is 1 watt a second, half the
		// rate of the two solar things in IdleProgress.
		Do("away 5000");
		Assert.InRange(HoldResources.power, 6000, 6020);
		NoException();
	}

	[Fact]
	public void Particles()
	{
		Launch("--planet", "planetFour", "--power", "200000");
		HitForceField();
		PhysicsObject[] debris = GameController.physicsController.particleHold.Cast<Transform>()
			.Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<PhysicsObject>()).ToArray();
		Assert.Equal(6, debris.Length);
		Assert.All(debris, d => Assert.Same(PhysicsController.saturnPV, d.gravSource));
		Assert.All(debris, d => Assert.Contains(d, PhysicsController.physObjects));
		PhysicsObject one = debris[0];
		Vector3 v = one.rb.velocity, toPlanet = PhysicsController.saturnPV.transform.position - one.transform.position;
		Do("wait 0.3");
		Vector3 dv = one.rb.velocity - v;
		// A positive dot product of the velocity change and the direction to Saturn shows the 0.3
		// seconds pulled the piece toward Saturn; for example, dv (0,-2,0) with toPlanet (0,-5,0)
		// gives 10.
		Assert.True(dv.x * toPlanet.x + dv.y * toPlanet.y + dv.z * toPlanet.z > 0);
		Do("wait 2.5");
		Assert.All(debris, d => Assert.False(d.gameObject.activeSelf));
		Assert.All(debris, d => Assert.DoesNotContain(d, PhysicsController.physObjects));
		NoException();
	}

	[Fact]
	public void MotionAndEffects()
	{
		Launch("--planet", "planetFour");
		Transform ring = PhysicsController.saturnPV.transform.Find("Ring");
		Quaternion r0 = ring.rotation;
		Do("wait 0.5");
		Assert.NotEqual(r0, ring.rotation);
		Transform shadow = PhysicsController.planetOnePv.transform.parent.Find("Shadow Anchor");
		Assert.Equal(PhysicsController.planetOneSV.transform.GetChild(0).rotation, shadow.rotation);
		NoException();

		// The same test launches a second time, starting fresh with 120000 watts.
		Launch("--power", "120000");
		Do("click System Peeker Button", "click PlanetBooster", "click ItemSpudGun");
		Transform[] moving = { PhysicsController.sol.transform.GetChild(0), PhysicsController.planetOnePv.transform,
			PhysicsController.planetOneSV.transform.GetChild(0), Thing("spudgun").transform.GetChild(0) };
		// Rotations are saved before the wait; Zip pairs each transform (First) with its saved
		// rotation (Second).
		Quaternion[] before = moving.Select(t => t.rotation).ToArray();
		RectTransform square = (RectTransform)Obj("Grid Square").transform;
		GameController.gameController.WhiteFlashEffect();
		Assert.True(GameController.gameController.effectsWhiteFlash.gameObject.activeSelf);
		Do("wait 1.5");
		Assert.All(moving.Zip(before), m => Assert.NotEqual(m.Second, m.First.rotation));
		Assert.Equal(new Vector2(40, 0), square.anchoredPosition);
		Assert.False(GameController.gameController.planetOnePuzzle.activeSelf);
		Assert.False(GameController.gameController.effectsWhiteFlash.gameObject.activeSelf);
		NoException();
	}

	[Fact]
	public void ArabicText()
	{
		Launch("--language", "Arabic", "--power", "10");
		Assert.Equal("AR", Localise.language);
		// The test expects entry 6 of currentPowerUnit to be the unit shown with the 15,000,000
		// cost.
		string unit = GameController.localise.currentPowerUnit[6];
		// The expected text is built by running the same Fix on the raw string, so the check does
		// not depend on the shaped characters.
		Assert.Equal(ArabicFixer.Fix("15,000,000 " + unit), Idea("EscapePlanetFour").costSpan.text);
		Assert.Equal(ArabicFixer.Fix(unit), U.staticUnits.text);
		Do("click ItemSolar", "away 100", "wait 2");
		Assert.Contains(ArabicFixer.Fix(unit), Messages.Single());
		// Fix swaps each table letter for a presentation form, so a message that went through it
		// no longer holds the unit as written, as long as the unit has such a letter.
		Assert.DoesNotContain(unit, Messages.Single());
		NoException();
	}
}
