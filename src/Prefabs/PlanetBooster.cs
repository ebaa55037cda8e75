/*
 * Idea component for the Planet Booster. SetData fills the ResearchData on the same object with
 * the title for the current language, a cost of 100,000, the description and the icon, and
 * switches on its Important marker. ResearchThing passes straight on to
 * HoldResearch.ResearchPlanetBooster.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class PlanetBooster : MonoBehaviour, IResearchable
{
    ResearchData research;
    int cost = 100000;

    public void SetData()
    {
        ResearchData rd = gameObject.GetComponent<ResearchData>();
        // Arabic titles go through ArabicFixer; other languages are used as stored.
        if(Localise.language != "AR")
        {
            rd.titleSpan.text = GameController.localise.researchPlanetBooster[Localise.languageInt];
        }else
        {
            rd.titleSpan.text = ArabicFixer.Fix(GameController.localise.researchPlanetBooster[Localise.languageInt]);
        }
        rd.cost = cost;
        rd.description = GameController.localise.CreateResearchDescription("PlanetBooster");
        rd.icon.gameObject.GetComponent<Image>().sprite = GameController.holdPrefabs.researchPlanetBooster;
        // Needs a child named Important, which the research template made in GameScene has.
        rd.gameObject.transform.Find("Important").gameObject.SetActive(true);
    }

    public void ResearchThing()
    {
        GameController.holdResearch.ResearchPlanetBooster();
    }
}
