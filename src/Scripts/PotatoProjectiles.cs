/*
 * Fires spud and potato projectiles from the planet in turn, grows the sun as its mass rises, and
 * turns it into a black hole once a target mass is reached. Update fills one fuse per weapon type,
 * at a rate scaled by how many of that type exist. Each time a fuse passes its frequency, Update
 * fires one projectile and places one pooled laser effect at the next gun or launcher position.
 * FirePotato reuses inactive projectiles from per-type lists or instantiates new ones, then
 * registers them with PhysicsController using the sun as the gravity source. UpdateSol maps mass
 * progress to scale and, at the target, calls CreateBlackHole, which starts the shrink-and-darken
 * coroutine and a repeating particle spawner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PotatoProjectiles : MonoBehaviour
{
    /// <summary>
    /// A fuse gains one unit per second per weapon of its type. With 2 spudguns and spudgunFreq 5,
    /// a spud fires about every 2.5 seconds.
    /// </summary>
    public int spudgunFreq = 5;
    public int potatolauncherFreq = 7;
    public float spudMass = 3f;
    public float potatoMass = 9f;
    public int potatoMassUpgrade = 1;
    public int spudMassUpgrade = 1;
    int spudgunToFire = 0;
    int potatolauncherToFire = 0;
    public float spudgunFuse = 0f;
    public float potatoLauncherFuse = 0f;
    /// <summary>
    /// Static lists shared by all instances. spudguns and potatolaunchers supply only the counts
    /// that set fuse speed, while guns and launchers supply the positions where the laser effect is
    /// placed.
    /// </summary>
    public static List<PhysicsObject> spudguns = new List<PhysicsObject>();
    public static List<PhysicsObject> potatolaunchers = new List<PhysicsObject>();
    public static List<Transform> launchers = new List<Transform>();
    public static List<Transform> guns = new List<Transform>();
    /// <summary>
    /// Reuse pools for fired projectiles. orbitingTaterInt and orbitingSpudInt are their
    /// round-robin cursors.
    /// </summary>
    List<GameObject> orbitingTaters = new List<GameObject>();
    List<GameObject> orbitingSpuds = new List<GameObject>();
    public float targetSunMass = 0;
    public static float startSunMass = 0;
    int targetSunDiameter = 20;
    public static float startSunDiameter = 0;
    /// <summary>
    /// Once true, Update stops firing and UpdateSol stops changing the sun.
    /// </summary>
    public static bool massReached = false;
    public static int sunMassMultiplier = 0;
    public Slider sunMassProgress;
    public Text sunMassDataText;
    int launchersInt = 0;
    int gunsInt = 0;
    int orbitingTaterInt = 0;
    int orbitingSpudInt = 0;
    public Transform laserPool;
    public GameObject laserPoolPrefab;
    /// <summary>
    /// Firing indexes this list and the guns and launchers lists directly, so all three must hold
    /// entries before firing starts.
    /// </summary>
    public static List<PotatoFire> lasers = new List<PotatoFire>();
    int lasersInt = 0;

    /// <summary>
    /// Adds the PotatoFire component of each direct child of laserPool in child order, which is the
    /// order lasersInt cycles through.
    /// </summary>
    public void CreateLaserPool()
    {
        foreach (Transform child in laserPool)
        {
            lasers.Add(child.gameObject.GetComponent<PotatoFire>());
        }
    }
    
    void Update()
    {
        // Firing runs only while the booster is active and the sun is still below its target mass.
        if (HoldResearch.boosterActivated == true && massReached == false)
        {
            spudgunFuse += spudguns.Count * Time.deltaTime;
            if (spudgunFuse > spudgunFreq)
            {
                // The fuse resets to zero rather than subtracting the threshold, so any overshoot
                // within that frame is dropped.
                spudgunFuse = 0;
                spudgunToFire++;
                if(spudgunToFire >= spudguns.Count)
                {
                    spudgunToFire = 0;
                }
                FirePotato(HoldPrefabs.svSpud, GameController.sunPotatoHold);
                // The laser cursor and the gun cursor each advance and wrap to 0 at the end of
                // their own list, so they cycle independently of each other.
                lasers[lasersInt].transform.position = guns[gunsInt].position;
                lasers[lasersInt].gameObject.SetActive(true);
                lasers[lasersInt].FireLaser();
                lasersInt++;
                if (lasersInt >= lasers.Count)
                {
                    lasersInt = 0;
                }
                gunsInt++;
                if (gunsInt >= guns.Count)
                {
                    gunsInt = 0;
                }
            }



            // The same cycle runs for potato launchers, with their own fuse and positions. They
            // share the laser cursor with the spudguns.
            potatoLauncherFuse += potatolaunchers.Count * Time.deltaTime;
            if(potatoLauncherFuse > potatolauncherFreq)
            {
                potatoLauncherFuse = 0;
                potatolauncherToFire++;
                if(potatolauncherToFire >= potatolaunchers.Count)
                {
                    potatolauncherToFire = 0;
                }
                FirePotato(HoldPrefabs.svPotato, GameController.sunPotatoHold);
                lasers[lasersInt].transform.position = launchers[launchersInt].position;
                lasers[lasersInt].gameObject.SetActive(true);
                lasers[lasersInt].FireLaser();
                lasersInt++;
                if (lasersInt >= lasers.Count)
                {
                    lasersInt = 0;
                }
                launchersInt++;
                if (launchersInt >= launchers.Count)
                {
                    launchersInt = 0;
                }
            }
        }
    }

    /// <summary>
    /// The pool is chosen by comparing the prefab with HoldPrefabs.svSpud, and any other prefab is
    /// treated as a potato.
    /// </summary>
    void FirePotato(GameObject prefab, Transform potatoHold)
    {
        GameObject projObj = null;
        if (prefab == HoldPrefabs.svSpud)
        {
            if (orbitingSpuds.Count > 0)
            {
                // Only the slot at the cursor is checked. If it is inactive, it is moved to the
                // planet, re-enabled with its collider, and the cursor advances. If it is still
                // active, a new instance is made and appended, and the cursor stays put.
                if(orbitingSpuds[orbitingSpudInt].activeSelf == false)
                {
                    projObj = orbitingSpuds[orbitingSpudInt];
                    projObj.transform.position = PhysicsController.planetOneSV.gameObject.transform.position;
                    projObj.SetActive(true);
                    projObj.GetComponent<Collider>().enabled = true;
                    orbitingSpudInt++;
                }else
                {
                    projObj = Instantiate(prefab, potatoHold);
                    orbitingSpuds.Add(projObj);
                }
            }else
            {
                projObj = Instantiate(prefab, potatoHold);
                orbitingSpuds.Add(projObj);
            }
        }
        else
        {
            if (orbitingTaters.Count > 0)
            {
                if (orbitingTaters[orbitingTaterInt].activeSelf == false)
                {
                    projObj = orbitingTaters[orbitingTaterInt];
                    projObj.transform.position = PhysicsController.planetOneSV.gameObject.transform.position;
                    projObj.SetActive(true);
                    projObj.GetComponent<Collider>().enabled = true;
                    orbitingTaterInt++;
                }
                else
                {
                    projObj = Instantiate(prefab, potatoHold);
                    orbitingTaters.Add(projObj);
                }
            }
            else
            {
                projObj = Instantiate(prefab, potatoHold);
                orbitingTaters.Add(projObj);
            }
        }

        // Wraps both cursors. For example, with 3 spuds, reusing index 2 moves the cursor to 3,
        // which resets to 0.
        if (orbitingTaterInt >= orbitingTaters.Count)
        {
            orbitingTaterInt = 0;
        }
        if (orbitingSpudInt >= orbitingSpuds.Count)
        {
            orbitingSpudInt = 0;
        }
        PhysicsObject po = projObj.GetComponent<PhysicsObject>();
        projObj.transform.position = PhysicsController.planetOneSV.gameObject.transform.position;
        if(prefab == HoldPrefabs.svSpud)
        {
            po.rb.mass = spudMass;
        }
        else
        {
            po.rb.mass = potatoMass;
        }
        
        // Clears any velocity left on a reused object, then pushes it toward the world origin. The
        // force is the negated, normalised planet position times 10, so a planet at (10, 0, 0)
        // gives a push of (-10, 0, 0).
        po.rb.velocity = Vector3.zero;
        po.gravSource = PhysicsController.sol;
        po.rb.AddForce(-PhysicsController.planetOneSV.transform.position.normalized * 10);
        PhysicsController.physObjects.Add(po);
    }

    /// <summary>
    /// Scale follows mass linearly between the start and target values. For example, start mass 10,
    /// target 30 and current 20 give percent 0.5. With a start diameter of 10 and a target of 20,
    /// the new scale is 10 + 10 × 0.5 = 15. The slider receives the raw mass, not the percent.
    /// </summary>
    public static void UpdateSol()
    {
        if(massReached == false)
        {
            float massCurrent = PhysicsController.sol.rb.mass - startSunMass;
            float massTarget = GameController.potatoProjectiles.targetSunMass - startSunMass;
            float percent = massCurrent / massTarget;
            float scaleOff = GameController.potatoProjectiles.targetSunDiameter - startSunDiameter;
            float newScale = startSunDiameter + (scaleOff * percent);
            PhysicsController.sol.gameObject.transform.localScale = new Vector3(newScale, newScale, newScale);
            GameController.potatoProjectiles.sunMassProgress.value = PhysicsController.sol.rb.mass;
            GameController.localise.UpdateData("sol");
            
            // massReached is set before CreateBlackHole runs, so all later calls skip this
            // method's work.
            if (PhysicsController.sol.rb.mass >= GameController.potatoProjectiles.targetSunMass)
            {
                massReached = true;
                GameController.potatoProjectiles.CreateBlackHole();
            }
        }
    }

    /// <summary>
    /// Records the sun's current colour and scale as the starting point for BlackHoleShrink, adds
    /// an ApproachEventHorizon research entry, and sets orbitingMass to 5. Particles begin after a
    /// one-second delay.
    /// </summary>
    public void CreateBlackHole()
    {
        WordOutputter.QueueMessage(GameController.woScript.m63, "text", 1.5f);
        GameController.orbitingMass = 5;
        GameController.localise.UpdateData("orbiting");
        MeshRenderer solMesh = PhysicsController.sol.gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
        Color col = solMesh.material.color;
        blackHoleR = col.r;
        blackHoleG = col.g;
        blackHoleB = col.b;
        blackHoleScale = PhysicsController.sol.gameObject.transform.localScale.x;
        GameObject approachEventHorizon = Instantiate(HoldPrefabs.uiResearch, HoldResearch.ideaList, false);
        approachEventHorizon.AddComponent<ApproachEventHorizon>();
        approachEventHorizon.name = "ApproachEventHorizon";
        GameController.localise.UpdateData("sol");
        StartCoroutine("BlackHoleShrink");
        Invoke("CreateBlackHoleParticle", 1);
    }

    /// <summary>
    /// blackHoleShrinkT only ever grows, so the shrink plays once, over blackHoleShrinkD = 2
    /// seconds.
    /// </summary>
    float blackHoleShrinkT = 0;
    float blackHoleShrinkD = 2f;
    float blackHoleScale;
    float blackHoleR;
    float blackHoleG;
    float blackHoleB;

    IEnumerator BlackHoleShrink()
    {
        while(blackHoleShrinkT < blackHoleShrinkD)
        {
            // Each easing call receives the elapsed time, a start value, a change and the
            // duration. The scale's change would carry it from blackHoleScale to 2, and each
            // colour channel's change would carry it to 0, while alpha is left untouched.
            float newScale = MathFunctions.EaseInExpo(blackHoleShrinkT, blackHoleScale, -(blackHoleScale - 2f), blackHoleShrinkD);
            PhysicsController.sol.gameObject.transform.localScale = new Vector3(newScale, newScale, newScale);
            MeshRenderer solMesh = PhysicsController.sol.gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
            Color col = solMesh.material.color;
            float newR = MathFunctions.easeInOutExpo(blackHoleShrinkT, blackHoleR, -blackHoleR, blackHoleShrinkD);
            float newG = MathFunctions.easeInOutExpo(blackHoleShrinkT, blackHoleG, -blackHoleG, blackHoleShrinkD);
            float newB = MathFunctions.easeInOutExpo(blackHoleShrinkT, blackHoleB, -blackHoleB, blackHoleShrinkD);
            col.r = newR;
            col.g = newG;
            col.b = newB;
            solMesh.material.color = col;
            blackHoleShrinkT += Time.deltaTime;
            // The closing message is queued on the frame whose time step carries the elapsed time
            // to or past the duration.
            if(blackHoleShrinkT >= blackHoleShrinkD)
            {
                WordOutputter.QueueMessage(GameController.woScript.m64, "text", 1.5f);
            }
            yield return null;
        }
        
    }
    
    void CreateBlackHoleParticle()
    {
        // Unity's integer overload of Random.Range excludes its upper bound, so x and y fall
        // between -70 and 69, and z between -5 and 4.
        float randX = UnityEngine.Random.Range(-70, 70);
        float randY = UnityEngine.Random.Range(-70, 70);
        float randZ = UnityEngine.Random.Range(-5, 5);
        Vector3 particlePos = new Vector3(randX, randY, randZ);
        Vector3 forward = (PhysicsController.sol.transform.position - particlePos).normalized;
        // Crossing the world Z axis with the inward direction gives a perpendicular in the XY
        // plane. Weighting inward by 1000 and sideways by 250 makes the particle spiral in rather
        // than fall straight toward the sun.
        Vector3 right = Vector3.Cross(new Vector3(0, 0, 1), forward).normalized;
        Vector3 dir = (PhysicsController.sol.transform.position - particlePos).normalized;
        dir *= 1000;
        right *= 250;
        Vector3 finalVelo = right + dir;
        // The velocity is scaled by the fixed time step before it is passed on, together with the
        // disintegrateBlackhole tag and the value 8.
        GameController.physicsController.PlaceParticle(particlePos, finalVelo* Time.fixedDeltaTime, "disintegrateBlackhole", 8);
        // Reschedules itself, so after the first call one particle is placed each second.
        Invoke("CreateBlackHoleParticle", 1);
    }

}
