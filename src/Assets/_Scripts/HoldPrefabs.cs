/*
 * Stores sprites set in the inspector for thing-maker items and research entries, plus static
 * GameObject slots for prefabs that other scripts instantiate, such as uiResearch in
 * GameController. Nothing in this class assigns the static fields. Unity does not serialize
 * statics, so they stay null until some code sets them.
 */
using UnityEngine;

public class HoldPrefabs : MonoBehaviour
{
    /// <summary>
    /// Item icons, one field per item variant, including the upgraded "New" and "2" forms.
    /// </summary>
    public Sprite itemSolar, itemPotato;
    public Sprite itemProbetato, itemSpudnik, itemPotatoPlant, itemTaterTower, itemSpudGun, itemPotatoLauncher;
    public Sprite itemNewSolar, itemNewPotato;
    public Sprite itemPlanetMasher, itemSpudalite, itemPotatank;
    public Sprite itemPlanetMasher2, itemTallPotato;

    /// <summary>
    /// Icons for story and progression research entries.
    /// </summary>
    public Sprite researchProbetatoFoil, researchPodModule, researchReturnToEarth, researchSystemPeeker, researchPlanetBooster, researchApproachEventHorizon, researchReturnToEarthAgain, researchLaunchToOrbit, researchJumpToPlanetTwo, researchJumpToPlanetThree, researchJumpToPlanetFour, researchPlanetScanner, researchScanPlanetTwo, researchScanPlanetThree, researchScanPlanetFour, researchScanPlanetFourAgain, researchEnterPlanetFour, researchEscapePlanetFour, researchRealityJumper;
    /// <summary>
    /// Icons for numbered upgrade research; the trailing digits separate the tiers of the same
    /// line.
    /// </summary>
    public Sprite researchPowerBattery01, researchPowerBattery02, researchPowerBattery03, researchKinetigen01, researchKinetigen02, researchKinetigen03, researchKinetigen04, researchKinetigen05, researchKinetigen06, researchKinetigen07, researchKinetigen08, researchKinetigenSolar01, researchKinetigenSolar02, researchKinetigenSolar03, researchSolar01, researchSolar02, researchSolar03, researchSolarAmbience, researchPotato01, researchPotato02, researchProbetato01, researchProbetato02, researchSpudnik01, researchSpudnik02, researchPotatoPlant01, researchPotatoPlant02, researchTaterTower01, researchTaterTower02, researchSpudGun01, researchSpudGun02, researchPotatoLauncher01, researchPotatoLauncher02, researchSuperSolar01, researchSuperSolar02, researchProperPotato01, researchProperPotato02;
    public Sprite researchPlanetMasher01, researchPlanetMasher02, researchSpudalite01, researchSpudalite02, researchPotatank01, researchPotatank02, researchPlanetMasher201, researchPlanetMasher202, researchTallTater01, researchTallTater02, researchIrishPride;

    /// <summary>
    /// Static prefab slots shared by all scripts. These, unlike the sprites above, are not filled
    /// by the inspector.
    /// </summary>
    public static GameObject probetato, spudnik;
    public static GameObject potatoPlant, taterTower, spudGun, potatoLauncher;
    public static GameObject planetMasher, spudalite, potatank, planetMasher2, tallPotato;

    public static GameObject pvPlanetOne, hopperPod, planetBooster;
    public static GameObject sol, svPlanetOne, mercury, venus, mars, ceres, jupiter, saturn, uranus, neptune, pluto, eris;
    public static GameObject svSpud, svPotato;

    /// <summary>
    /// UI prefabs; GameController instantiates uiResearch under HoldResearch.ideaList to add
    /// research entries.
    /// </summary>
    public static GameObject uiMessage, uiItem, uiResearch, uiWalker, endingOne;
}
