// The rules the things in space rest on: Saturn's force field, the sun taking things in, the black hole, landing.
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Checks Saturn's force field: each hit it counts destroys the thing, raises the static
/// ForceField.forceFieldHits by one, and picks its message from the new count.
/// </summary>
public class ForceFieldRules
{
	[Theory]
	[InlineData(2, "Another thing was lost to the force field.")]
	[InlineData(3)]
	[InlineData(4, "The force field keeps destroying our things.")]
	[InlineData(5, "Still more things lost to the force field.")]
	[InlineData(6)]
	public void MessageByHitCount(int hit, params string[] said)
	{
		Launch("--planet", "planetFour", "--power", "200000");
		// The counter starts at hit - 1 so this one hit brings it to exactly hit; for example, hit
		// 4 starts at 3, ends at 4, and must say "The force field keeps destroying our things.".
		// Counts 3 and 6 pass no strings, so said is empty and no message is expected.
		ForceField.forceFieldHits = hit - 1;
		PhysicsObject p = HitForceField();
		Do("wait 5");
		// Unity's overloaded == makes a destroyed object compare equal to null, so this checks
		// that the thing was destroyed.
		Assert.True(p == null);
		Assert.Equal(hit, ForceField.forceFieldHits);
		Assert.Equal(said, Messages);
	}

	[Fact]
	public void MessagesCoolDown()
	{
		Launch("--planet", "planetFour", "--power", "600000");
		// Two hits straight after each other: the counter rises only once for them.
		HitForceField();
		HitForceField();
		Assert.Equal(1, ForceField.forceFieldHits);
		// After nine seconds a third hit counts again. By then three messages have been printed
		// and the sound has played three times, although the counter only reached 2.
		Do("wait 9");
		HitForceField();
		Do("wait 3");
		Assert.Equal(2, ForceField.forceFieldHits);
		Assert.Equal(3, Messages.Length);
		Assert.Equal("Another thing was lost to the force field.", Messages[2]);
		Assert.Equal(3, Sounds("sfxSaturnForcefield"));
	}
}

/// <summary>
/// Checks what the sun does with what reaches it: planets, fired spuds and potatoes, and the mass
/// at which it collapses.
/// </summary>
public class SolRules
{
	// A spud or potato the guns fired, reaching the sun.
	static PhysicsObject Fire(GameObject prefab)
	{
		// The copy is parented to sunPotatoHold, put on the sun's centre and added to
		// PhysicsController.physObjects, the same list the Play helpers search.
		PhysicsObject p = Object.Instantiate(prefab, GameController.sunPotatoHold).GetComponent<PhysicsObject>();
		p.transform.position = PhysicsController.sol.transform.position;
		PhysicsController.physObjects.Add(p);
		return p;
	}

	static void Boost()
	{
		// Buys PlanetBooster from the System Peeker view; the later sun tests need it.
		Launch("--power", "100000");
		Do("click System Peeker Button", "click PlanetBooster");
	}

	[Theory]
	[InlineData("venus")]
	[InlineData("mars")]
	[InlineData("ceres")]
	[InlineData("jupiter")]
	[InlineData("saturn")]
	[InlineData("uranus")]
	[InlineData("neptune")]
	[InlineData("pluto")]
	[InlineData("eris")]
	public void SunSaysWhichPlanetFellIn(string planet)
	{
		Launch();
		// Reflection reads the static field whose name is exactly the planet string, so each
		// InlineData value must match a PhysicsController field.
		PhysicsObject p = (PhysicsObject)typeof(PhysicsController).GetField(planet).GetValue(null);
		float mass = PhysicsController.sol.rb.mass + p.rb.mass;
		p.transform.position = PhysicsController.sol.transform.position;
		Do("wait 2");
		// The message capitalises only the first letter: "ceres" gives "Ceres has fallen into the
		// sun.". The sun keeps the planet's whole mass.
		Assert.Equal(new[] { char.ToUpper(planet[0]) + planet.Substring(1) + " has fallen into the sun." }, Messages);
		Assert.Equal(mass, PhysicsController.sol.rb.mass);
		Assert.True(p == null);
	}

	[Theory]
	[InlineData("spud", 2)]
	[InlineData("potato", 3)]
	public void SunGrowsByPotatoMassTimesUpgrade(string kind, int upgrade)
	{
		Boost();
		// The two upgrades differ, so using the wrong one shows. For a potato, the expected gain
		// is the prefab's mass times 3.
		GameController.potatoProjectiles.spudMassUpgrade = 2;
		GameController.potatoProjectiles.potatoMassUpgrade = 3;
		GameObject prefab = kind == "spud" ? HoldPrefabs.svSpud : HoldPrefabs.svPotato;
		float mass = PhysicsController.sol.rb.mass + prefab.GetComponent<Rigidbody>().mass * upgrade;
		PhysicsObject p = Fire(prefab);
		Do("wait 0.2");
		Assert.Equal(mass, PhysicsController.sol.rb.mass);
		// A fed projectile is switched off but not landed or made kinematic, and it stays under
		// sunPotatoHold.
		Assert.False(p.gameObject.activeSelf || p.landed || p.rb.isKinematic);
		Assert.Same(GameController.sunPotatoHold, p.transform.parent);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(-10, false)]
	public void BlackHoleAtTargetMass(float past, bool collapses)
	{
		Boost();
		PotatoProjectiles pp = GameController.potatoProjectiles;
		// One spud brings the sun to targetSunMass + past. At 0 it reaches the target exactly and
		// collapses; at -10 it stays 10 short, so neither the flag nor the ApproachEventHorizon
		// idea appears.
		PhysicsController.sol.rb.mass = pp.targetSunMass + past - HoldPrefabs.svSpud.GetComponent<Rigidbody>().mass;
		Fire(HoldPrefabs.svSpud);
		Do("wait 0.2");
		Assert.Equal(collapses, PotatoProjectiles.massReached);
		Assert.Equal(collapses, Idea("ApproachEventHorizon") != null);
		// The grown sun takes planets in next: the mass shown stays the one it collapsed at.
		Assert.Equal(collapses, pp.sunMassDataText.text == $"Sun mass: {pp.targetSunMass:n0} / {pp.targetSunMass:n0}");
	}
}

public class LandingRules
{
	[Theory]
	[InlineData("planetTwo", "planetTwoLandedProbeHold")]
	[InlineData("planetThree", "planetThreeLandedProbeHold")]
	[InlineData("planetFour", "planetFourLandedProbeHold")]
	public void ThingsLandInTheirPlanetsHold(string planet, string hold)
	{
		Launch("--planet", planet, "--power", "100");
		Do("click ItemProbetato");
		PhysicsObject p = Thing("probetato");
		// The probe is put on its own gravity source's centre, which counts as landing on it.
		p.transform.position = p.gravSource.transform.position;
		Do("wait 0.1");
		// The hold is found by reflection on the GameController instance, so its name must match a
		// field there.
		var f = typeof(GameController).GetField(hold);
		Assert.Same(f.GetValue(GameController.gameController), p.transform.parent);
		Assert.True(p.landed && p.rb.isKinematic);
		// A landed thing is taken out of physObjects, so physics no longer moves it.
		Assert.DoesNotContain(p, PhysicsController.physObjects);
	}
}

public class OrbitRules
{
	[Fact]
	public void SpudGunOrbitIsCorrectedAt19()
	{
		Launch("--power", "120000");
		Do("click System Peeker Button", "click PlanetBooster");
		Transform planet = PhysicsController.planetOnePv.transform;
		// The hopper starts 15 units above planet one, moving straight away from it at 3 units a
		// second.
		PhysicsController.hopper.transform.position = planet.position + Vector3.up * 15;
		PhysicsController.hopper.rb.velocity = Vector3.up * 3;
		Do("click ItemSpudGun");
		PhysicsObject gun = Thing("spudgun");
		// The sine of the angle between the gun's velocity and the line to its planet: 0 along it, 1 across it.
		float Across() => Vector3.Cross(gun.rb.velocity.normalized, (planet.position - gun.transform.position).normalized).magnitude;
		// At first the gun moves along the line to its planet, so it is not yet orbiting.
		Assert.True(Across() < 0.1f);
		Do("wait 3");
		// Within three seconds it is past 19 units and moving almost at a right angle to the
		// planet.
		Assert.True(Vector3.Distance(planet.position, gun.transform.position) > 19);
		Assert.True(Across() > 0.99f);
	}

	[Fact]
	public void BoosterKeepsPlanetOnesOrbitSpeed()
	{
		Launch("--power", "100000");
		Do("click System Peeker Button", "wait 1");
		float speed = PhysicsController.planetOneSV.rb.velocity.magnitude;
		Do("click PlanetBooster", "wait 1");
		// Buying the booster may change planet one's speed by 5% at most either way.
		Assert.InRange(PhysicsController.planetOneSV.rb.velocity.magnitude, speed * 0.95f, speed * 1.05f);
	}
}
