/*
 * Fills this research entry's ResearchData with a localised title, a fixed cost, a description and
 * an icon, and shows it as important. Researching it saves the game, turns saving off and then
 * hands the effect to the research holder.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class ApproachEventHorizon : MonoBehaviour, IResearchable
{
    ResearchData research;
    int cost = 1000000000;

    public void SetData()
    {
        ResearchData rd = gameObject.GetComponent<ResearchData>();
        // Arabic titles go through ArabicFixer before display. Every other language uses the
        // localised string unchanged.
        if(Localise.language != "AR")
        {
            rd.titleSpan.text = GameController.localise.researchApproachEventHorizon[Localise.languageInt];
        }else
        {
            rd.titleSpan.text = ArabicFixer.Fix(GameController.localise.researchApproachEventHorizon[Localise.languageInt]);
        }
        rd.cost = cost;
        rd.description = GameController.localise.CreateResearchDescription("ApproachEventHorizon");
        rd.icon.gameObject.GetComponent<Image>().sprite = GameController.holdPrefabs.researchApproachEventHorizon;
        rd.gameObject.transform.Find("Important").gameObject.SetActive(true);
    }

    public void ResearchThing()
    {
        GameController.loadSaveFile.Save();
        GameController.saveEnabled = false;
        GameController.holdResearch.ResearchApproachEventHorizon();
    }
}
