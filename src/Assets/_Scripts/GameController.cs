/*
 * Awake copies inspector references into static fields, so other scripts reach shared controllers
 * through GameController members; those statics are null until Awake has run. Update handles
 * Escape for the settings panel and the quit modal. Pausing records the time and saves if
 * saveEnabled, and quitting also saves. Regaining focus after a pause runs TimePassed, which steps
 * unlanded physics objects forward in fixed 0.02-second ticks. It then credits power and sun mass
 * for the time away, advances ruins research, queues idle messages and restarts any puzzle step
 * named in midAction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Gates the saves made on pause and on quit; ToggleAutoSave flips it.
    /// </summary>
    public static bool saveEnabled;

    /// <summary>
    /// Name of a puzzle step in progress; the switch at the end of TimePassed uses it to restart
    /// that step.
    /// </summary>
    public static string midAction;
    /// <summary>
    /// References set in the inspector; Awake copies each one into the static field of the same
    /// name below.
    /// </summary>
    public GameController gameControllerRef;
    public PhysicsController physicsControllerRef;
    public HoldResources holdResourcesRef;
    public HoldResearch holdResearchRef;
    public SpaceTime spaceTimeRef;
    public WordOutputter wordOutputterRef;
    public InformerControl informerControlRef;
    public TapController tapControllerRef;
    public SoundController soundControllerRef;
    public PotatoProjectiles potatoProjectilesRef;
    public LoadSaveFile loadSaveFileRef;
    public BootUpControl bootUpControlRef;
    public PlanetPuzzles planetPuzzlesRef;
    public Localise localiseRef;
    public WoScript woScriptRef;
    public TimeTravel timeTravelRef;
    public UIController uiControllerRef;
    public LoadGameElements loadGameElementsRef;
    public Kinetigen kinetigenRef;
    public HoldPrefabs holdPrefabsRef;
    public JumpToReality jumpToRealityRef;
    public Options optionsRef;
    public LocReference locReferenceRef;

    /// <summary>
    /// Static access points for the rest of the game. They are assigned in Awake, so reading them
    /// earlier gives null.
    /// </summary>
    public static GameController gameController;
    public static PhysicsController physicsController;
    public static HoldResources holdResources;
    public static HoldResearch holdResearch;
    public static SpaceTime spaceTime;
    public static WordOutputter wordOutputter;
    public static InformerControl informerControl;
    public static TapController tapController;
    public static SoundController soundController;
    public static PotatoProjectiles potatoProjectiles;
    public static LoadSaveFile loadSaveFile;
    public static BootUpControl bootUpControl;
    public static PlanetPuzzles planetPuzzles;
    public static Localise localise;
    public static WoScript woScript;
    public static TimeTravel timeTravel;
    public static UIController uiController;
    public static LoadGameElements loadGameElements;
    public static Kinetigen kinetigen;
    public static HoldPrefabs holdPrefabs;
    public static JumpToReality jumpToReality;
    public static Options options;
    public static LocReference locReference;

    public static Transform planetViewTransform;
    public static Transform systemViewTransform;
    public static GameObject thingMakerContent;
    public static GameObject ideaListerContent;

    public static System.DateTime timeClose;
    public static System.DateTime timeAway;
    /// <summary>
    /// True from a pause until the next focus gain. Extra pause callbacks then do not re-record the
    /// time or save again, and TimePassed runs once per pause.
    /// </summary>
    bool inBlur;
    public static bool gameLoading;
    public static bool playingFreshGame;

    /// <summary>
    /// Start pushes this into MathFunctions.gravityStrengthRef, the value the gravity calculations
    /// read.
    /// </summary>
    public float gravityStrength;

    public static Transform orbitingProbeHold;
    public static Transform landedProbeHold;
    public static Transform sunPotatoHold;
    public static bool inShadow;

    public InputField shipNameSpan;
    public Text shipStatusSpan;
    public static int shipStatus;
    public static int orbitingMass;

    public static Color yellow;
    public static Color green;

    public static GameObject svToggle;
    public static GameObject pvCameraAnchor;
    public static GameObject svCameraAnchor;

    public GameObject planetOnePuzzle;
    public GameObject planetTwoPuzzle;
    public GameObject planetThreePuzzle;
    public GameObject planetFourPuzzle;
    public GameObject solPuzzlePv;
    public GameObject solPuzzleSv;

    public Transform planetTwoOrbitingProbeHold;
    public Transform planetTwoLandedProbeHold;
    public Transform planetThreeOrbitingProbeHold;
    public Transform planetThreeLandedProbeHold;
    public Transform planetFourOrbitingProbeHold;
    public Transform planetFourLandedProbeHold;

    public static string currentPlanet;

    public Transform endingHold;
    public GameObject endingOne;
    public static bool endingOnePlayed;

    public static bool beenIdleOnce;
    public static bool gotRealityJumper;

    public static int messageToPlayPrev;
    public static int messageToPlayPrev2;

    public GameObject thePlanetBooster;
    public static bool inDebug;

    public GameObject effectsCanvas;
    public CanvasGroup effectsWhiteFlash;
    public float whiteFlashAlpha = 0.5f;
    public GameObject quitModal;


    public void ToggleAutoSave()
    {
        saveEnabled = !saveEnabled;
    }

    void Awake()
    {
        Application.targetFrameRate = 30;
        gameController = gameControllerRef;
        physicsController = physicsControllerRef;
        holdResources = holdResourcesRef;
        holdResearch = holdResearchRef;
        spaceTime = spaceTimeRef;
        wordOutputter = wordOutputterRef;
        informerControl = informerControlRef;
        tapController = tapControllerRef;
        soundController = soundControllerRef;
        potatoProjectiles = potatoProjectilesRef;
        loadSaveFile = loadSaveFileRef;
        bootUpControl = bootUpControlRef;
        planetPuzzles = planetPuzzlesRef;
        localise = localiseRef;
        woScript = woScriptRef;
        timeTravel = timeTravelRef;
        uiController = uiControllerRef;
        loadGameElements = loadGameElementsRef;
        kinetigen = kinetigenRef;
        holdPrefabs = holdPrefabsRef;
        jumpToReality = jumpToRealityRef;
        options = optionsRef;
        locReference = locReferenceRef;
    }

    // Start is called before the first frame update
    void Start()
    {
        MathFunctions.gravityStrengthRef = gravityStrength;
    }

    void Update() {
        // Escape first closes an open settings panel; otherwise it toggles the quit modal. Each
        // branch plays a click.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (Options.settingsOpen) {
                options.ToggleSettings();
                soundController.PlayClick();
            } else if (!quitModal.activeSelf) {
                quitModal.SetActive(true);
                soundController.PlayClick();
            } else {
                quitModal.SetActive(false);
                soundController.PlayClick();
            }
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Only the first pause after focus records the time, so timeClose marks when the player
        // left.
        if (pauseStatus && !inBlur)
        {
            inBlur = true;
            RecordTime();

            if (saveEnabled)
            {
                loadSaveFile.Save();
            }
        }
    }

    void OnApplicationQuit()
    {
        if (saveEnabled)
        {
            loadSaveFile.Save();
        }
    }

    void OnApplicationFocus(bool focusStatus)
    {
        // A focus gain without a recorded pause does nothing.
        if (focusStatus && inBlur)
        {
            TimePassed();
            inBlur = false;
        }
    }

    public void RecordTime()
    {
        timeClose = System.DateTime.Now;
    }

    public void TimePassed()
    {
        // Uses local wall-clock time. If the clock went backwards the difference is negative, and
        // it is clamped to 0.
        System.TimeSpan timeDifference = System.DateTime.Now - timeClose;
        float timeCalc = (float)timeDifference.TotalSeconds;
        if (timeCalc < 0)
            timeCalc = 0;

        // Simulate appropriate number of seconds of simulations
        foreach (PhysicsObject phys in PhysicsController.physObjects)
            phys.pseudoVelocity = phys.rb.velocity;
        // Each pass of the loop below stands for 0.02 seconds. It stops at the time away, at
        // idlePowerCap, or once no unlanded object needed simulating.
        bool simulationsComplete = false;
        int i = 0;
        float timeCounter = 0;

        // Each counter gains 0.02 per tick for every unlanded object of its type, so it measures
        // object-seconds in flight. Example: 2 probes in flight for 10 seconds give 2 × 500 × 0.02
        // = 20.
        float probeNum = 0;
        float potatoPlantNum = 0;
        float taterTowerNum = 0;
        float potatankNum = 0;
        float tallPotatoNum = 0;

        // Example: 10 seconds away with a higher cap gives about 500 ticks; float rounding in
        // timeCounter can add one more.
        while (!simulationsComplete && timeCounter < timeCalc && timeCounter < HoldResources.idlePowerCap)
        {
            bool arePhysicsObjectsAvailable = false;
            for (int p = 0; p < PhysicsController.physObjects.Count; p++)
            {
                PhysicsObject physObj = PhysicsController.physObjects[p];

                bool simulationNeeded = false;
                switch (physObj.type)
                {
                    case "probetato":
                        if (!physObj.landed)
                        {
                            arePhysicsObjectsAvailable = true;
                            simulationNeeded = true;
                            probeNum += 0.02f;
                        }
                        break;
                    case "potatoplant":
                        if (!physObj.landed)
                        {
                            arePhysicsObjectsAvailable = true;
                            simulationNeeded = true;
                            potatoPlantNum += 0.02f;
                        }
                        break;
                    case "tatertower":
                        if (!physObj.landed)
                        {
                            arePhysicsObjectsAvailable = true;
                            simulationNeeded = true;
                            taterTowerNum += 0.02f;

                            // Alter length of visual line depending on what they orbit about,
                            physObj.transform.rotation = Quaternion.LookRotation(physObj.pseudoVelocity);
                            // Stretches the tower's z scale to three times its current speed.
                            physObj.transform.localScale = new Vector3(physObj.transform.localScale.x, physObj.transform.localScale.y, physObj.pseudoVelocity.magnitude * 3.0f);
                            
                            Debug.Log(physObj.transform.localScale.z);
                        }
                        break;
                    case "potatank":
                        if (!physObj.landed)
                        {
                            arePhysicsObjectsAvailable = true;
                            simulationNeeded = true;
                            potatankNum += 0.02f;
                        }
                        break;
                    case "tallpotato":
                        if (!physObj.landed)
                        {
                            arePhysicsObjectsAvailable = true;
                            simulationNeeded = true;
                            tallPotatoNum += 0.02f;
                        }
                        break;
                }

                // Simulate forces
                if (simulationNeeded)
                {
                    // Add gravity
                    Vector3 gravForce = MathFunctions.CalculateGravity(physObj, physObj.gravSource);
                    // The same force is also applied to the Rigidbody, separate from the manual
                    // pseudoVelocity stepping below.
                    physObj.rb.AddForce(gravForce * 0.02f);
                    // Update overall velocity
                    physObj.pseudoVelocity = physObj.pseudoVelocity + (gravForce * 0.02f / physObj.rb.mass) * 0.02f;
                    // Apply VELOCITY
                    Vector3 prevPos = physObj.transform.position;
                    // Moves the object by hand by pseudoVelocity × 0.02 per tick, rather than
                    // waiting for the physics engine.
                    physObj.transform.position = physObj.transform.position + (physObj.pseudoVelocity * 0.02f);
                    // The line stays on screen for i seconds, so later ticks stay visible longer
                    // in the editor.
                    Debug.DrawLine(prevPos, physObj.transform.position, Color.red, i);
                    // Check for planets / atmospheres / etc
                    Collider[] colliders = Physics.OverlapSphere(physObj.transform.position, physObj.transform.localScale.x);
                    foreach (Collider c in colliders)
                    {
                        // Contacts are found by object name ("Atmosphere", "Planet One") or by an
                        // OtherPlanet component. Each one receives the object's BoxCollider in
                        // TriggerHit, as if a trigger had fired.
                        if (c.gameObject.name == "Atmosphere")
                        {
                            Atmosphere atmo = c.gameObject.GetComponent<Atmosphere>();
                            BoxCollider boxPoint = physObj.gameObject.GetComponent<BoxCollider>();
                            atmo.TriggerHit(boxPoint);
                            // Steps p back one, so the for loop reads the same index again on its
                            // next pass.
                            if (physObj == null)
                            {
                                p--;
                            }
                        }
                        if (c.gameObject.name == "Planet One")
                        {
                            Planet planet = c.gameObject.GetComponent<Planet>();
                            BoxCollider boxPoint = physObj.gameObject.GetComponent<BoxCollider>();
                            planet.TriggerHit(boxPoint);
                            if (physObj == null)
                            {
                                p--;
                            }
                        }
                        OtherPlanet otherplanet = c.gameObject.GetComponent<OtherPlanet>();
                        if (otherplanet != null)
                        {
                            BoxCollider boxPoint = physObj.gameObject.GetComponent<BoxCollider>();
                            otherplanet.TriggerHit(boxPoint);
                            if (physObj == null)
                            {
                                p--;
                            }
                        }
                    }
                }
            }

            // End off iteration: Update iterator, check end of simulation
            timeCounter += 0.02f;
            i++;
            // If a whole tick found no unlanded object, nothing is left to simulate and the loop
            // ends early.
            if (!arePhysicsObjectsAvailable)
            {
                simulationsComplete = true;
            }
        }

        // Cap the idle time used for power gain
        if (timeCalc > HoldResources.idlePowerCap)
            timeCalc = HoldResources.idlePowerCap;

        // If OrbitalBooster, apply air power to sun
        if (HoldResearch.boosterActivated && !PotatoProjectiles.massReached)
        {
            // Counts how many shots each gun type would have fired in the capped time. Example:
            // timeCalc 60, spudgunFreq 5 and 3 spudguns give floor(12) × 3 = 36 mass additions.
            int airBuilds = Mathf.FloorToInt(timeCalc / potatoProjectiles.spudgunFreq);
            airBuilds *= PotatoProjectiles.spudguns.Count;
            int potatoBuilds = Mathf.FloorToInt(timeCalc / potatoProjectiles.potatolauncherFreq);
            potatoBuilds *= PotatoProjectiles.potatolaunchers.Count;

            for(int a = 0; a < airBuilds; a++)
            {
                PhysicsController.sol.rb.mass += potatoProjectiles.spudMass * PotatoProjectiles.sunMassMultiplier;
            }
            for(int a = 0; a < potatoBuilds; a++)
            {
                PhysicsController.sol.rb.mass += potatoProjectiles.potatoMass * PotatoProjectiles.sunMassMultiplier;
            }
        }

        // Update Sol's size
        PotatoProjectiles.UpdateSol();

        // Sums powerGain × multiplier × count over every thing-maker entry that has ItemData; the
        // ItemSolar branch adds the same amount as the other branch.
        float otherIdlePowerGain = 0;
        ItemData probeItem = null;
        ItemData potatoPlantItem = null;
        ItemData taterTowerItem = null;
        foreach (Transform itemTransform in HoldResources.thingMakerList)
        {
            ItemData thisItem = itemTransform.gameObject.GetComponent<ItemData>();
            if (thisItem != null)
            {
                if (thisItem.gameObject.name == "ItemSolar")
                {
                    otherIdlePowerGain += (thisItem.powerGain * thisItem.multiplier * thisItem.count);
                }
                else
                {
                    otherIdlePowerGain += (thisItem.powerGain * thisItem.multiplier * thisItem.count);
                }

                // Keeps the probe, plant and tower items so their in-flight counters can adjust
                // the total below.
                if (thisItem.gameObject.name == "ItemProbetato")
                {
                    probeItem = thisItem;
                }
                else if (thisItem.gameObject.name == "ItemPotatoPlant")
                {
                    potatoPlantItem = thisItem;
                }
                else if (thisItem.gameObject.name == "ItemTaterTower")
                {
                    taterTowerItem = thisItem;
                }
            }
        }

        // Irish pride!
        otherIdlePowerGain *= HoldResources.irishPride;

        // Example: a rate of 4 per second over 60 seconds gives 240, plus half the probe flight
        // term, minus the plant and tower flight terms. The flight terms are added after the
        // irishPride multiplier.
        float powerGain = otherIdlePowerGain * timeCalc;
        if (probeItem != null)
            powerGain += (probeNum * probeItem.powerGain * probeItem.multiplier) / 2;
        if (potatoPlantItem != null)
            powerGain -= potatoPlantNum * potatoPlantItem.powerGain * potatoPlantItem.multiplier;
        if (taterTowerItem != null)
            powerGain -= taterTowerNum * taterTowerItem.powerGain * taterTowerItem.multiplier;

        HoldResources.power += powerGain;

        // While ruins are revealed but not yet analysed, the power gained also counts as ruins
        // data. Reaching ruinsDataRequired queues messages m31–m33, adds a PodModule research
        // entry and marks the ruins analysed.
        if (HoldResearch.ruinsRevealed && !HoldResearch.ruinsAnalysed)
        {
            HoldResearch.ruinsData += powerGain;
            if (HoldResearch.ruinsData >= holdResearch.ruinsDataRequired)
            {
                WordOutputter.QueueMessage(woScript.m31, "text", 1.5f);
                string[] stringArray = woScript.ConstructSpecialLine("m32");
                WordOutputter.QueueMessage(stringArray, "text", 1.5f);
                WordOutputter.QueueMessage(woScript.m33, "text", 1.5f);
                GameObject o = Instantiate(HoldPrefabs.uiResearch, HoldResearch.ideaList, false);
                o.AddComponent<PodModule>();
                o.name = "PodModule";
                holdResearch.RuinsAnalysed();
            }
        }

        // The idle-gain message needs more than 30 seconds away, a positive gain and no boot-up in
        // progress. The first time, it also unlocks PowerBattery01 and records it in
        // researchRevealed.
        if (!BootUpControl.bootingUp && timeCalc > 30 && powerGain > 0)
        {
            string[] idleGainMessage;
            if (beenIdleOnce)
            {
                idleGainMessage = localise.PowerGained(powerGain);
            }
            else
            {
                idleGainMessage = localise.FirstPowerGained(powerGain);
                GameObject o = Instantiate(HoldPrefabs.uiResearch, HoldResearch.ideaList, false);
                o.AddComponent<PowerBattery01>();
                o.name = "PowerBattery01";
                holdResearch.researchRevealed.Add(o.name);
                beenIdleOnce = true;
            }
            WordOutputter.QueueMessage(idleGainMessage, "text", 1.5f);
        }

        // Update UI
        holdResources.UpdatePowerGain();

        // IF mid-practical, continue!
        switch (midAction)
        {
            // The earth steps turn saving off again and set midAction to the same value before
            // resuming; the other steps only resume.
            case "earthRotate":
                saveEnabled = false;
                midAction = "earthRotate";
                planetPuzzles.EarthStage2();
                break;
            case "earthJetisson":
                saveEnabled = false;
                midAction = "earthJetisson";
                planetPuzzles.EarthJetisson();
                break;
            case "rotatePlanetTwo":
                planetPuzzles.PlanetTwoStage4();
                break;
            case "rotatePlanetThree":
                planetPuzzles.PlanetThreeStage1();
                break;
            case "movePlanetThree":
                planetPuzzles.PlanetThreeStage5();
                break;
            case "planetFourPoints":
                planetPuzzles.PlanetFourStage1();
                break;
        }
    }

    /// <summary>
    /// Shows the overlay at whiteFlashAlpha, then the coroutine, started by name, fades it out.
    /// </summary>
    public void WhiteFlashEffect()
    {
        effectsWhiteFlash.gameObject.SetActive(true);
        effectsWhiteFlash.alpha = whiteFlashAlpha;
        StartCoroutine("WhiteFlashFade");
    }

    IEnumerator WhiteFlashFade()
    {
        while (effectsWhiteFlash.alpha > 0.0f)
        {
            // Fades at 1 alpha per second, so the default 0.5 lasts about half a second. The
            // overlay is deactivated on the frame it reaches 0.
            effectsWhiteFlash.alpha -= 1.0f * Time.deltaTime;

            if (effectsWhiteFlash.alpha <= 0.0f)
            {
                effectsWhiteFlash.gameObject.SetActive(false);
            }
            yield return null;
        }
    }
}
