/*
 * Configures the Escape Planet Four research entry's ResearchData with a localised title, cost,
 * description and icon, and flags it as important.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class EscapePlanetFour : MonoBehaviour, IResearchable
{
    ResearchData research;
    int cost = 15000000;

    public void SetData()
    {
        ResearchData rd = gameObject.GetComponent<ResearchData>();
        if(Localise.language != "AR")
        {
            rd.titleSpan.text = GameController.localise.researchEscapePlanetFour[Localise.languageInt];
        }else
        {
            rd.titleSpan.text = ArabicFixer.Fix(GameController.localise.researchEscapePlanetFour[Localise.languageInt]);
        }
        rd.cost = cost;
        rd.description = GameController.localise.CreateResearchDescription("EscapePlanetFour");
        rd.icon.gameObject.GetComponent<Image>().sprite = GameController.holdPrefabs.researchEscapePlanetFour;
        rd.gameObject.transform.Find("Important").gameObject.SetActive(true);
    }

    public void ResearchThing()
    {
        // Saving first stores the state from before this research takes effect. saveEnabled is
        // cleared before the research handler runs.
        GameController.loadSaveFile.Save();
        GameController.saveEnabled = false;
        GameController.holdResearch.ResearchEscapePlanetFour();
    }
}
