/*
 * Runs a simple gravity simulation: every physics step, FixedUpdate pushes each PhysicsObject in
 * the shared static physObjects list toward its own gravSource. Other code reaches the bodies
 * through the static fields. CreatePhysObj, PlaceParticle and ResetSolarSystem add to or rebuild
 * physObjects, so what sits in that list is what gets simulated. ActivateBooster takes planetOneSV
 * out of the list and records its orbit radius in planetOneRad. From then on FixedUpdate moves
 * that body directly, and once approachEventHorizon is set it shrinks the radius until the body
 * reaches its source and the time travel sequence starts.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PhysicsController : MonoBehaviour
{
    public static PhysicsObject planetOnePv;
    public static PhysicsObject sol;
    public static PhysicsObject hopper;
    public static PhysicsObject hopperPod;

    /// <summary>
    /// The body whose motion the booster sequence takes over. ResetSolarSystem destroys it and
    /// assigns a new instance, so any other reference to the old one then points at a destroyed
    /// object.
    /// </summary>
    public static PhysicsObject planetOneSV;

    // Earth two
    public static PhysicsObject marsPV;
    // Earth three
    public static PhysicsObject neptunePV;
    // Earth four
    public static PhysicsObject saturnPV;

    public static PhysicsObject mercury;
    public static PhysicsObject venus;
    public static PhysicsObject mars;
    public static PhysicsObject ceres;
    public static PhysicsObject jupiter;
    public static PhysicsObject saturn;
    public static PhysicsObject uranus;
    public static PhysicsObject neptune;
    public static PhysicsObject pluto;
    public static PhysicsObject eris;

    /// <summary>
    /// Membership in this list, not the object's existence, decides whether gravity is applied.
    /// ResetSolarSystem replaces the list with a new one rather than clearing it, so anything
    /// holding the old list no longer affects the simulation.
    /// </summary>
    public static List<PhysicsObject> physObjects = new List<PhysicsObject>();

    public Transform particleHold;
    public Transform particleHoldSystemView;

    /// <summary>
    /// Pools filled in Awake from the children of the two holders. PlaceParticle hands them out in
    /// turn and reuses them in a ring.
    /// </summary>
    private List<GameObject> particles = new List<GameObject>();
    private List<GameObject> particlesSystemView = new List<GameObject>();
    /// <summary>
    /// Next slot to reuse in each pool; each wraps to 0 after its pool's last child.
    /// </summary>
    private int particleToPlace;
    private int particleToPlaceSys;

    /// <summary>
    /// The distance FixedUpdate holds planetOneSV at after the booster. It is taken from the real
    /// distance in ActivateBooster and shrinks while approaching the event horizon.
    /// </summary>
    public static float planetOneRad;
    public static bool approachEventHorizon;
    /// <summary>
    /// Once true, both the radius lock and the radius shrink in FixedUpdate stop running.
    /// </summary>
    public static bool horizonReached;

    /// <summary>
    /// Set by ResetSolarSystem. PhysicsObject.Start reads it to give each newly made body its
    /// initial push, just as on a fresh game.
    /// </summary>
    public static bool systemReset;
    public static bool reEarth;
    public Material white;

    private bool rotatedInPlace;
    /// <summary>
    /// Elapsed seconds and total duration of the ease in RotatePlanetInPlace.
    /// </summary>
    private float rotPlT;
    private float rotPlD = 4f;
    /// <summary>
    /// Starting rotation as x, y, z, w. It stays null until first captured, and that null check is
    /// what keeps the rotation coroutine from starting twice.
    /// </summary>
    private float[] startRot;

    /// <summary>
    /// Keeps the into-hole sound to a single play per approach.
    /// </summary>
    private bool intoHolePlayed;

    /// <summary>
    /// Pool order follows child order. Both pools must be filled before PlaceParticle runs, because
    /// indexing an empty list throws.
    /// </summary>
    private void Awake()
    {
        // Make list of particles
        foreach (Transform child in particleHold)
        {
            particles.Add(child.gameObject);
        }

        foreach (Transform child in particleHoldSystemView)
        {
            particlesSystemView.Add(child.gameObject);
        }
    }

    /// <summary>
    /// Spawns a prefab at the source's position with the source's velocity scaled by speedLoss. For
    /// example, a source moving at (0, 10, 0) with speedLoss 0.5 gives (0, 5, 0). The object is
    /// added to physObjects before returning, so gravity acts on it from the next physics step.
    /// </summary>
    public static GameObject CreatePhysObj(GameObject prefab, Transform parent, PhysicsObject source, float speedLoss)
    {
        // Make Physics Object
        GameObject phO = Instantiate(prefab, parent);
        PhysicsObject physObj = phO.GetComponent<PhysicsObject>();

        // Position
        phO.transform.position = source.gameObject.transform.position;
        // Velocity
        physObj.rb.velocity = source.rb.velocity * speedLoss;
        // Assign suitable gravSource
        if (physObj.type == "probetato" || physObj.type == "spudnik" || physObj.type == "potatoplant" || physObj.type == "tatertower" ||
            physObj.type == "spudgun" || physObj.type == "potatolauncher" || physObj.type == "planetmasher" || physObj.type == "spudalite" || physObj.type == "potatank" ||
            physObj.type == "planetmasher2" || physObj.type == "tallpotato")
        {
            PhysicsObject planet = null;
            // A currentPlanet value other than these four strings leaves planet null, so the new
            // object gets no gravSource.
            switch (GameController.currentPlanet)
            {
                case "planetOne":
                    planet = PhysicsController.planetOnePv;
                    break;
                case "planetTwo":
                    planet = PhysicsController.marsPV;
                    break;
                case "planetThree":
                    planet = PhysicsController.neptunePV;
                    break;
                case "planetFour":
                    planet = PhysicsController.saturnPV;
                    break;
            }

            physObj.gravSource = planet;

            // These lists hold the PhysicsObject. PhysicsObject.Start separately adds the
            // transforms of the same objects to PotatoProjectiles.guns and launchers.
            if(physObj.type == "spudgun")
            {
                PotatoProjectiles.spudguns.Add(physObj);
            }
            if (physObj.type == "potatolauncher")
            {
                PotatoProjectiles.potatolaunchers.Add(physObj);
            }
        }
        // Add to P.O. list
        physObjects.Add(physObj);

        // Return phys obj
        return phO;
    }

    /// <summary>
    /// Switches planetOneSV from free gravity to the radius-locked motion in FixedUpdate. It then
    /// opens the sun-mass display, plays the booster audio and messages, and builds a new laser
    /// pool. Removing the body from physObjects keeps the gravity loop from acting on it while
    /// FixedUpdate sets its position and velocity directly.
    /// </summary>
    public void ActivateBooster()
    {
        //Remove physics from sv planet one
        int i = 0;
        int target = 0;
        // Finds the index of planetOneSV. With several matches the last one wins; if it is absent,
        // target stays 0.
        foreach(PhysicsObject p in physObjects)
        {
            if(p == planetOneSV)
            {
                target = i;
            }
            i++;
        }

        GameController.orbitingMass = 4;
        GameController.localise.UpdateData("orbiting");

        PhysicsController.physObjects.RemoveAt(target);
        HoldResearch.boosterActivated = true;
        Transform spudGun = HoldResources.thingMakerList.Find("ItemSpudGun");
        Transform potatoLauncher = HoldResources.thingMakerList.Find("ItemPotatoLauncher");
        if (spudGun != null)
        {
            spudGun.gameObject.GetComponent<ItemData>().conditionsMet = true;
            spudGun.gameObject.GetComponent<ItemData>().UpdateInfo();
        }
        if (potatoLauncher != null)
        {
            potatoLauncher.gameObject.GetComponent<ItemData>().conditionsMet = true;
            potatoLauncher.gameObject.GetComponent<ItemData>().UpdateInfo();
        }

        // Captures the current orbit distance, which FixedUpdate keeps planetOneSV at from here
        // on.
        planetOneRad = Vector3.Distance(planetOneSV.gameObject.transform.position, planetOneSV.gravSource.gameObject.transform.position);
        GameController.potatoProjectiles.sunMassProgress.gameObject.SetActive(true);
        // The bar runs from 0 to targetSunMass and starts at the sun's current Rigidbody mass.
        GameController.potatoProjectiles.sunMassProgress.minValue = 0f;
        GameController.potatoProjectiles.sunMassProgress.maxValue = GameController.potatoProjectiles.targetSunMass;
        GameController.potatoProjectiles.sunMassProgress.value = sol.rb.mass;
        GameController.potatoProjectiles.sunMassDataText.gameObject.SetActive(true);
        GameController.localise.UpdateData("sol");

        GameController.soundController.PlayOst("dark matter");
        GameController.soundController.PlaySfx(GameController.soundController.sfxBoosterActivate);

        GameController.shipStatus = 3;
        GameController.localise.UpdateShipStatus();
        WordOutputter.QueueMessage(GameController.woScript.planetBooster_1, "text", 1.5f);
        WordOutputter.QueueMessage(GameController.woScript.planetBooster_2, "text", 1.5f);
        WordOutputter.QueueMessage(GameController.woScript.planetBooster_3, "text", 1.5f);
        planetOneSV.gameObject.GetComponent<TrailRenderer>().enabled = true;

        if (!GameController.inDebug)
        {
            GameController.gameController.thePlanetBooster.transform.GetChild(0).GetChild(4).gameObject.SetActive(true);
        }
        // A new laser pool under the planet view replaces the reference in PotatoProjectiles
        // before CreateLaserPool is called on it.
        GameObject newLasers = Instantiate(GameController.potatoProjectiles.laserPoolPrefab, GameController.planetViewTransform);
        GameController.potatoProjectiles.laserPool = newLasers.transform;
        GameController.potatoProjectiles.CreateLaserPool();

        // Saving is turned on only after the booster state above is fully set up.
        GameController.saveEnabled = true;
    }

    /// <summary>
    /// Eases each quaternion component of the planet-view parent from startRot toward the
    /// system-view planet's child rotation over rotPlD seconds. Arguments go in as elapsed time,
    /// start value, change to target and duration. The target is read again every frame, so the
    /// ease follows a planet that keeps turning.
    /// </summary>
    private IEnumerator RotatePlanetInPlace()
    {
        while (rotPlT < rotPlD)
        {
            float newX = MathFunctions.easeInOutExpo(rotPlT, startRot[0], (planetOneSV.transform.GetChild(0).rotation.x - startRot[0]), rotPlD);
            float newY = MathFunctions.easeInOutExpo(rotPlT, startRot[1], (planetOneSV.transform.GetChild(0).rotation.y - startRot[1]), rotPlD);
            float newZ = MathFunctions.easeInOutExpo(rotPlT, startRot[2], (planetOneSV.transform.GetChild(0).rotation.z - startRot[2]), rotPlD);
            float newW = MathFunctions.easeInOutExpo(rotPlT, startRot[3], (planetOneSV.transform.GetChild(0).rotation.w - startRot[3]), rotPlD);

            planetOnePv.transform.parent.rotation = new Quaternion(newX, newY, newZ, newW);

            // Once elapsed time reaches rotPlD, the flag hands rotation over to the direct copy in
            // FixedUpdate and the loop ends.
            rotPlT += Time.deltaTime;
            if(rotPlT >= rotPlD)
            {
                rotatedInPlace = true;
            }
            yield return null;
        }
    }

    private void FixedUpdate()
    {
        // Planets/ships
        foreach (PhysicsObject p in physObjects)
        {
            // Each body uses its own gravSource, and the resulting force is scaled by the fixed
            // step before it is applied.
            Vector3 agf = MathFunctions.CalculateGravity(p, p.gravSource);
            p.rb.AddForce(agf * Time.fixedDeltaTime);
        }

        // Event horizon stuff
        if (HoldResearch.boosterActivated && !horizonReached)
        {
            float distSv = Vector3.Distance(planetOneSV.gameObject.transform.position, planetOneSV.gravSource.gameObject.transform.position);
            // Ratio that brings the distance back to planetOneRad; for example, radius 10 at
            // distance 12.5 gives 0.8. The multiply scales the position about the world origin, so
            // it restores the distance exactly when the source sits at the origin.
            float cDistSv = planetOneRad / distSv;
            planetOneSV.gameObject.transform.position *= cDistSv;
            Vector3 corDirSv = MathFunctions.CorrectVelocity(planetOneSV, planetOneSV.gravSource);
            // Velocity is replaced each step, not added to, using the vector CorrectVelocity
            // returns times the fixed step.
            planetOneSV.rb.velocity = corDirSv * Time.fixedDeltaTime;

            // Rotate pv planet
            if (rotatedInPlace)
            {
                planetOnePv.transform.parent.rotation = planetOneSV.transform.GetChild(0).rotation;
            }
            else
            {
                // startRot doubles as a started flag, so the rotation capture and the coroutine
                // start happen only once.
                if(startRot == null)
                {
                    startRot = new float[4] 
                    {
                        planetOnePv.transform.parent.rotation.x,
                        planetOnePv.transform.parent.rotation.y,
                        planetOnePv.transform.parent.rotation.z,
                        planetOnePv.transform.parent.rotation.w
                    };
                    StartCoroutine("RotatePlanetInPlace");
                }         
            }
        }

        if (approachEventHorizon && !horizonReached)
        {
            // Inside FixedUpdate, Time.deltaTime equals the fixed step, so the radius shrinks by
            // 0.3 units per second. For example, starting from 3 it drops below 0.6 after 8
            // seconds.
            planetOneRad -= 0.3f * Time.deltaTime;

            // Ship status 4 is set again, and the UI refreshed, on every step of the approach.
            GameController.shipStatus = 4;
            GameController.localise.UpdateShipStatus();

            float distSv = Vector3.Distance(planetOneSV.gameObject.transform.position, planetOneSV.gravSource.gameObject.transform.position);
            if(planetOneRad < 0.6f && !intoHolePlayed)
            {
                GameController.soundController.PlaySfx(GameController.soundController.sfxTimeTravelHole);
                intoHolePlayed = true;
            }
            // Within 0.01 of the source, the time travel starts, and horizonReached stops both
            // blocks from running again.
            if (distSv <= 0.01f)
            {
                GameController.tapController.MoveDynamicSpreadTo(1);
                GameController.potatoProjectiles.CancelInvoke("CreateBlackHoleParticle");
                GameController.timeTravel.TravelSequence();
                horizonReached = true;
            }
        }
    }

    /// <summary>
    /// Reuses the next particle from one of two ring pools. lifeType "disintegrateBlackhole" picks
    /// the system-view pool, pulled toward sol and drawn in white. Any other lifeType uses the
    /// planet-view pool, pulled toward the hopper's gravSource and coloured like that body, except
    /// "disintegrate", which is white. With a pool of 50 children, the 51st call reuses the first
    /// particle whether or not its life has run out.
    /// </summary>
    public void PlaceParticle(Vector3 position, Vector3 velocity, string lifeType, float life)
    {
        // Get particle
        PhysicsObject phy = null;
        if (lifeType != "disintegrateBlackhole")
        {
            particles[particleToPlace].transform.position = position;
            phy = particles[particleToPlace].GetComponent<PhysicsObject>();
        }
        else
        {
            particlesSystemView[particleToPlaceSys].transform.position = position;
            phy = particlesSystemView[particleToPlaceSys].GetComponent<PhysicsObject>();
        }
        // Removing before the Add below means a reused particle never appears twice in
        // physObjects.
        physObjects.Remove(phy);
        phy.rb.velocity = Vector3.zero;
        phy.rb.velocity = velocity;
        // Apply correct gravity influence
        if (lifeType != "disintegrateBlackhole")
        {
            phy.gravSource = hopper.gravSource;
        }
        else
        {
            phy.gravSource = sol;
        }

        // Instance particle
        Particle particle = null;
        if (lifeType != "disintegrateBlackhole")
        {
            particle = particles[particleToPlace].GetComponent<Particle>();
        }
        else
        {
            particle = particlesSystemView[particleToPlaceSys].GetComponent<Particle>();
        }
        // lifeT is reset so a reused particle does not carry over its previous elapsed value.
        particle.lifeType = lifeType;
        particle.lifeT = 0f;
        particle.life = life;

        // Update source relation material appropriately
        MeshRenderer particleRend = null;
        if (lifeType != "disintegrateBlackhole")
        {
            particleRend = particles[particleToPlace].GetComponent<MeshRenderer>();
        }
        else
        {
            particleRend = particlesSystemView[particleToPlaceSys].GetComponent<MeshRenderer>();
        }     
        if (lifeType != "disintegrateBlackhole")
        {
            if (lifeType == "disintegrate")
            {
                particleRend.material = white;
            }
            else
            {
                // Copies the material of the body the particle orbits, so that gravSource must
                // have a MeshRenderer.
                MeshRenderer planetRend = phy.gravSource.GetComponent<MeshRenderer>();
                particleRend.material = planetRend.material;
            }
        }
        else
        {
            particleRend.material = white;
        }

        // Deploy
        if (lifeType != "disintegrateBlackhole")
        {
            particles[particleToPlace].SetActive(true);
        }
        else
        {
            particlesSystemView[particleToPlaceSys].SetActive(true);
        }

        physObjects.Add(phy);

        // Advance and wrap the index of whichever pool was just used.
        if (lifeType != "disintegrateBlackhole")
        {
            particleToPlace++;
            if (particleToPlace >= particles.Count)
            {
                particleToPlace = 0;
            }
        }
        else
        {
            particleToPlaceSys++;
            if (particleToPlaceSys >= particlesSystemView.Count)
            {
                particleToPlaceSys = 0;
            }
        }
    }

    /// <summary>
    /// Tears the system view down and rebuilds it. It destroys the sun, planets, probes and built
    /// items, then instantiates a new sun, a new planetOneSV and the ten named planets orbiting it,
    /// re-registers the hopper and points the shadows at the new planet. systemReset is set first,
    /// so PhysicsObject.Start on each new body applies its initial velocity.
    /// </summary>
    public void ResetSolarSystem()
    {
        // Destroy planets sol remove phys objects
        systemReset = true;
        reEarth = true;
        // A new list drops every registration at once, including particles and the hopper; only
        // what is added below is simulated afterwards.
        physObjects = new List<PhysicsObject>();
        Destroy(sol.gameObject);
        // The optional bodies are null-checked, while sol and planetOneSV are destroyed without a
        // check.
        if (hopperPod != null)
        {
            Destroy(hopperPod.gameObject);
        }
        Destroy(planetOneSV.gameObject);
        if (mercury != null)
        {
            Destroy(mercury.gameObject);
        }
        if (venus != null)
        {
            Destroy(venus.gameObject);
        }
        if (mars != null)
        {
            Destroy(mars.gameObject);
        }
        if (ceres != null)
        {
            Destroy(ceres.gameObject);
        }
        if (jupiter != null)
        {
            Destroy(jupiter.gameObject);
        }
        if (saturn != null)
        {
            Destroy(saturn.gameObject);
        }
        if (uranus != null)
        {
            Destroy(uranus.gameObject);
        }
        if (neptune != null)
        {
            Destroy(neptune.gameObject);
        }
        if (pluto != null)
        {
            Destroy(pluto.gameObject);
        }
        if (eris != null)
        {
            Destroy(eris.gameObject);
        }

        GameController.kinetigen.DestroyPanels();

        // Destroy both probe lists
        foreach (Transform t in GameController.orbitingProbeHold)
        {
            Destroy(t.gameObject);
        }

        foreach (Transform t in GameController.landedProbeHold)
        {
            Destroy(t.gameObject);
        }

        // Counts are zeroed on every item before the items themselves are destroyed.
        foreach (Transform t in HoldResources.thingMakerList)
        {
            ItemData id = t.GetComponent<ItemData>();
            id.count = 0;
        }

        // Destroy is deferred to the end of the frame, so the children stay in place and
        // GetChild(i) is valid for every index up to the count read here.
        int max = HoldResources.thingMakerList.childCount;
        for(int i = 0; i < max; i++)
        {
            Destroy(HoldResources.thingMakerList.GetChild(i).gameObject);
        }
        //Update power
        HoldResources.power = 0f;
        GameController.holdResources.UpdatePower();
        GameController.holdResources.UpdatePowerGain();
        GameController.holdResources.noThings.SetActive(true);

        // Sol
        GameObject sunGo = Instantiate(HoldPrefabs.sol, GameController.systemViewTransform);
        sol = sunGo.GetComponent<PhysicsObject>();

        // Place sv earth
        GameObject pplanet = Instantiate(HoldPrefabs.svPlanetOne, GameController.systemViewTransform);
        planetOneSV = pplanet.GetComponent<PhysicsObject>();
        planetOneSV.gravSource = sol;
        // Start reads isDead only when neither a fresh game nor systemReset applies. Here
        // systemReset is true, so Start applies the initial velocity instead.
        planetOneSV.isDead = false;
        physObjects.Add(planetOneSV);
        
        // Instance mercury
        pplanet = Instantiate(HoldPrefabs.mercury, GameController.systemViewTransform);
        mercury = pplanet.GetComponent<PhysicsObject>();
        mercury.gravSource = sol;
        mercury.isDead = false;
        physObjects.Add(mercury);
        
        // Venus
        pplanet = Instantiate(HoldPrefabs.venus, GameController.systemViewTransform);
        venus = pplanet.GetComponent<PhysicsObject>();
        venus.gravSource = sol;
        venus.isDead = false;
        physObjects.Add(venus);

        // Mars
        pplanet = Instantiate(HoldPrefabs.mars, GameController.systemViewTransform);
        mars = pplanet.GetComponent<PhysicsObject>();
        mars.gravSource = sol;
        mars.isDead = false;
        physObjects.Add(mars);

        // Ceres
        pplanet = Instantiate(HoldPrefabs.ceres, GameController.systemViewTransform);
        ceres = pplanet.GetComponent<PhysicsObject>();
        ceres.gravSource = sol;
        ceres.isDead = false;
        physObjects.Add(ceres);

        // Jupiter
        pplanet = Instantiate(HoldPrefabs.jupiter, GameController.systemViewTransform);
        jupiter = pplanet.GetComponent<PhysicsObject>();
        jupiter.gravSource = sol;
        jupiter.isDead = false;
        physObjects.Add(jupiter);

        // Saturn
        pplanet = Instantiate(HoldPrefabs.saturn, GameController.systemViewTransform);
        saturn = pplanet.GetComponent<PhysicsObject>();
        saturn.gravSource = sol;
        saturn.isDead = false;
        physObjects.Add(saturn);

        // Uranus
        pplanet = Instantiate(HoldPrefabs.uranus, GameController.systemViewTransform);
        uranus = pplanet.GetComponent<PhysicsObject>();
        uranus.gravSource = sol;
        uranus.isDead = false;
        physObjects.Add(uranus);

        // Neptune
        pplanet = Instantiate(HoldPrefabs.neptune, GameController.systemViewTransform);
        neptune = pplanet.GetComponent<PhysicsObject>();
        neptune.gravSource = sol;
        neptune.isDead = false;
        physObjects.Add(neptune);

        // Pluto
        pplanet = Instantiate(HoldPrefabs.pluto, GameController.systemViewTransform);
        pluto = pplanet.GetComponent<PhysicsObject>();
        pluto.gravSource = sol;
        pluto.isDead = false;
        physObjects.Add(pluto);

        // Eris
        pplanet = Instantiate(HoldPrefabs.eris, GameController.systemViewTransform);
        eris = pplanet.GetComponent<PhysicsObject>();
        eris.gravSource = sol;
        eris.isDead = false;
        physObjects.Add(eris);

        // Hopper
        physObjects.Add(hopper);
        // Both shadow copiers pointed at the destroyed planet's child and are retargeted to the
        // new one.
        CopyShadowRotation csr = hopper.gameObject.transform.GetChild(0).GetComponent<CopyShadowRotation>();
        csr.target = planetOneSV.gameObject.transform.GetChild(0).transform;

        // All planet shadows
        Transform shadowAnchor = planetOnePv.gameObject.transform.parent.transform.Find("Shadow Anchor");
        csr = shadowAnchor.gameObject.GetComponent<CopyShadowRotation>();
        csr.target = planetOneSV.gameObject.transform.GetChild(0).transform;

        // No ideas
        foreach (Transform idea in HoldResearch.ideaList)
        {
            Destroy(idea.gameObject);
        }
        GameObject newIdea = Instantiate(HoldPrefabs.uiResearch, HoldResearch.ideaList, false);
        newIdea.AddComponent<ReturnToEarthAgain>();
        newIdea.name = "ReturnToEarthAgain";

        HoldResources.kinetigenPower = 1;
        GameController.shipStatus = 5;
        GameController.localise.UpdateShipStatus();
        GameController.holdResearch.atmosphereDataText.text = string.Empty;
        GameController.holdResearch.inhabitantsDataText.text = string.Empty;
        GameController.potatoProjectiles.sunMassProgress.gameObject.SetActive(false);
        GameController.potatoProjectiles.sunMassDataText.text = string.Empty;

        // Shrink UI lists
        RectTransform rect1 = HoldResources.thingMakerList.GetComponent<RectTransform>();
        rect1.sizeDelta = new Vector2(0, 0);
        RectTransform rect2 = HoldResources.thingMakerList.transform.parent.gameObject.GetComponent<RectTransform>();
        rect2.sizeDelta = new Vector2(0, 0);
        RectTransform rect3 = HoldResearch.ideaList.gameObject.GetComponent<RectTransform>();
        rect3.sizeDelta = new Vector2(rect3.sizeDelta.x, 0);
        HoldResources.irishPride = 1;
        GameController.kinetigen.ClearWalkers();
        SpaceTime.realYear = 2072;

        GameController.orbitingMass = 6;
        GameController.localise.UpdateData("orbiting");

        if(UIController.deviceStr == "Phone")
        {
            GameController.wordOutputter.StartCoroutine("MarkerSize");
        }

        // Zero rotation clears any rotation the booster sequence left on the planet-view parent.
        planetOnePv.transform.parent.eulerAngles = new Vector3(0f, 0f, 0f);
    }
    
    /// <summary>
    /// Parents the hopper to the planet view, clears its rotation and sets its world position to
    /// (0, h, 0). Here h is half the planet's y scale plus half the hopper's. For example, planet
    /// scale 10 and hopper scale 1 give y = 5.5, which rests the hopper on top of a planet centred
    /// at the origin.
    /// </summary>
    public void AlignForLaunch()
    {
        hopper.transform.SetParent(GameController.planetViewTransform);
        hopper.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        hopper.transform.position = new Vector3(0f, planetOnePv.transform.localScale.y / 2f + hopper.transform.localScale.y / 2f, 0f);
    }
}
