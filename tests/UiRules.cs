// The rules the screen, the ideas, idle time and the view toggle rest on: one case for each branch.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class UIControllerRules
{
	[Theory]
	[InlineData("Computer", "600x800", "96", "PC", "ComputerSmall", "Phone", true, 3.6f)]
	[InlineData("iOS", "2048x1536", "264", "iPad8,1", "iOS", "Tablet", false, 1.9f)]
	[InlineData("iOS", "1170x2532", "460", "iPhone13,2", "iOS", "Phone", false, 1.9f)]
	[InlineData("Android", "2560x1600", "300", "SM-T870", "Android", "Tablet", false, 2.1f)]
	[InlineData("Android", "1080x1920", "440", "Google Pixel XL", "Android", "Phone", true, 2.1f)]
	[InlineData("Android", "880x880", "160", "SM-T500", "", "Phone", false, 2.1f)]
	public void PlatformAndDevice(string platform, string screen, string dpi, string model, string plat, string device, bool blur, float tinyMm)
	{
		// typeTiny is tinyMm millimetres in pixels: 3.6 × 96 / 25.4 ≈ 13.6, which rounds to 14.
		Launch("--platform", platform, "--screen", screen, "--dpi", dpi, "--device", model);
		Assert.Equal((plat, device, blur), (UIController.platStr, UIController.deviceStr, GameController.uiController.blurAllowed));
		Assert.Equal(Mathf.RoundToInt(tinyMm * float.Parse(dpi) / 25.4f), GameController.uiController.typeTiny);
	}

	[Fact]
	public void SmallComputerWindowIsSetBackTo570x700()
	{
		Launch("--screen", "600x800");
		// The window is shrunk to 500x600; four seconds later it must be 570x700 again, and
		// UIController.screenWidth must follow.
		Do("resize 500x600", "wait 4");
		Assert.Equal((570, 700), (Screen.width, Screen.height));
		Assert.Equal(570, UIController.screenWidth);
	}
}

public class ResearchDataRules
{
	[Fact]
	public void IdeasAreListedByCost()
	{
		Launch();
		Do("click System Peeker Button");
		// Ideas are read top to bottom by their local y position.
		var list = HoldResearch.ideaList.Cast<Transform>().OrderByDescending(t => t.localPosition.y).Select(t => t.name);
		Assert.Equal(new[] { "PlanetBooster", "EscapePlanetFour", "EnterPlanetFour" }, list);
	}

	[Theory]
	[InlineData(14999999, false)]
	[InlineData(15000000, true)]
	public void IdeaNeedsItsCostInPower(float power, bool bought)
	{
		// 14999999 is one below the 15000000 boundary; an equal amount is enough to buy the idea.
		Launch("--power", power.ToString());
		Do("click EscapePlanetFour");
		Assert.Equal(bought, Idea("EscapePlanetFour") == null);
		Assert.Equal(bought, GameController.endingOnePlayed);
		Assert.Equal(bought ? 0 : power, HoldResources.power);
		// A bought idea takes all the power and plays the ending. A refused one leaves the power
		// as it was and plays uiDisabled once.
		Assert.Equal(bought ? 0 : 1, Sounds("uiDisabled"));
	}

	[Fact]
	public void CostColourFollowsPower()
	{
		Launch("--power", "15000005");
		Text cost = Idea("EscapePlanetFour").costSpan;
		Do("click ItemSolar");
		// The colours are Color32 values turned into Color, so the exact bytes must match: the
		// first after the solar purchase, the second after twenty seconds away.
		Assert.Equal((Color)new Color32(255, 223, 90, 255), cost.color);
		Do("away 20");
		Assert.Equal((Color)new Color32(0, 255, 194, 255), cost.color);
	}
}

public class TimePassedRules
{
	[Fact]
	public void IdlePowerIsCapped()
	{
		Launch("--power", "10");
		Do("click ItemSolar", "away 5000");
		// The one-watt margin allows for gains outside the capped away time.
		Assert.InRange(HoldResources.power, HoldResources.idlePowerCap, HoldResources.idlePowerCap + 1);
	}

	[Fact]
	public void IdleMessageOnlyOver30Seconds()
	{
		Launch("--power", "10");
		// 29 seconds is under the 30-second limit, so there is no message and no battery idea.
		Do("click ItemSolar", "away 29", "wait 2");
		Assert.InRange(HoldResources.power, 29, 32);
		Assert.Empty(Messages);
		Assert.Null(Idea("PowerBattery01"));
	}

	[Fact]
	public void OnlyTheFirstIdleTimeGivesTheBatteryIdea()
	{
		Launch("--power", "10");
		// Two forty-second absences: only the first mentions the battery, and the idea is listed
		// once.
		Do("click ItemSolar", "away 40", "away 40", "wait 4");
		Assert.Equal(new[] { "Your things kept working while you were away: 40 watts gained. A Power Battery could hold more.",
			"While you were away, 40 watts were gained." }, Messages);
		Assert.Single(HoldResearch.ideaList.Cast<Transform>(), t => t.name == "PowerBattery01");
	}

	[Fact]
	public void OrbitingThingsKeepOrbitingWhileAway()
	{
		Launch("--power", "100");
		Do("click ItemProbetato");
		PhysicsObject p = Thing("probetato");
		Do("away 60");
		// A probe left with its launch velocity stays in orbit during the simulated absence.
		Assert.False(p.landed);
		// 5 watts a second, and half as much again for each second the simulation saw it orbit.
		Assert.InRange(HoldResources.power, 450, 451);
		// Longer away than the idle cap: the orbit is simulated, and paid, up to the cap only.
		Do("away 7200");
		Assert.InRange(HoldResources.power, 450 + 3600 * 7.5f, 451 + 3600 * 7.5f);
	}

	[Fact]
	public void FallingThingsLandWhileAway()
	{
		Launch("--power", "100");
		Do("click ItemProbetato");
		PhysicsObject p = Thing("probetato");
		// With no velocity it falls and lands in landedProbeHold while away.
		p.rb.velocity = Vector3.zero;
		Do("away 60");
		Assert.True(p.landed);
		Assert.Same(GameController.landedProbeHold, p.transform.parent);
	}

	[Fact]
	public void SunIsFedWhileAway()
	{
		Launch("--power", "120000");
		Do("click System Peeker Button", "click PlanetBooster", "click ItemSpudGun");
		PotatoProjectiles pp = GameController.potatoProjectiles;
		// The gun fires every spudgunFreq seconds, so 20 / spudgunFreq spuds reach the sun. For
		// example, a frequency of 0.5 would give 40 spuds of spudMass each.
		float mass = PhysicsController.sol.rb.mass + 20 / pp.spudgunFreq * pp.spudMass;
		Do("away 20");
		Assert.Equal(mass, PhysicsController.sol.rb.mass);
	}
}

public class ViewToggleRules
{
	[Theory]
	[InlineData("time travelling")]
	[InlineData("reality jumping")]
	[InlineData("approaching the event horizon")]
	public void PlanetLookerRefusedWhile(string state)
	{
		Launch();
		Do("click System Peeker Button");
		// Each case turns one blocking flag on and the other two off. The flags are static, so
		// this also clears anything an earlier test left set.
		TimeTravel.timeTravelling = state == "time travelling";
		GameController.jumpToReality.realityJumping = state == "reality jumping";
		PhysicsController.approachEventHorizon = state == "approaching the event horizon";
		Do("click Planet Looker Button");
		// A refused toggle keeps the system camera, plays uiDisabled once and never plays
		// uiPlanetLooker.
		Assert.True(GameController.svCameraAnchor.activeSelf && !GameController.pvCameraAnchor.activeSelf);
		Assert.Equal(1, Sounds("uiDisabled"));
		Assert.Equal(0, Sounds("uiPlanetLooker"));
	}
}
