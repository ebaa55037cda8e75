/*
 * Return To Earth Again idea. SetData gives it its localised title, a cost of 0, the description,
 * the icon and a visible Important marker. ResearchThing calls
 * HoldResearch.ResearchReturnToEarthAgain, which calls the physics controller's AlignForLaunch.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class ReturnToEarthAgain : MonoBehaviour, IResearchable
{
    ResearchData research;
    int cost = 0;

    public void SetData()
    {
        ResearchData rd = gameObject.GetComponent<ResearchData>();
        if(Localise.language != "AR")
        {
            rd.titleSpan.text = GameController.localise.researchReturnToEarthAgain[Localise.languageInt];
        }else
        {
            rd.titleSpan.text = ArabicFixer.Fix(GameController.localise.researchReturnToEarthAgain[Localise.languageInt]);
        }
        // A cost of 0 means CheckResearchAffordable shows this idea as affordable whenever power
        // is 0 or more.
        rd.cost = cost;
        rd.description = GameController.localise.CreateResearchDescription("ReturnToEarthAgain");
        rd.icon.gameObject.GetComponent<Image>().sprite = GameController.holdPrefabs.researchReturnToEarthAgain;
        rd.gameObject.transform.Find("Important").gameObject.SetActive(true);
    }

    public void ResearchThing()
    {
        GameController.holdResearch.ResearchReturnToEarthAgain();
    }
}
