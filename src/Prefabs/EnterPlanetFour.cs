/*
 * Sets up the Enter Planet Four research entry from localised text, a fixed cost and an icon, and
 * flags it as important. Researching it only calls the matching research handler, with no save
 * beforehand.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class EnterPlanetFour : MonoBehaviour, IResearchable
{
    ResearchData research;
    int cost = 20000000;

    public void SetData()
    {
        ResearchData rd = gameObject.GetComponent<ResearchData>();
        if(Localise.language != "AR")
        {
            rd.titleSpan.text = GameController.localise.researchEnterPlanetFour[Localise.languageInt];
        }else
        {
            rd.titleSpan.text = ArabicFixer.Fix(GameController.localise.researchEnterPlanetFour[Localise.languageInt]);
        }
        rd.cost = cost;
        rd.description = GameController.localise.CreateResearchDescription("EnterPlanetFour");
        rd.icon.gameObject.GetComponent<Image>().sprite = GameController.holdPrefabs.researchEnterPlanetFour;
        // Shows the child named Important on the entry. Find returns null when no such child
        // exists.
        rd.gameObject.transform.Find("Important").gameObject.SetActive(true);
    }

    public void ResearchThing()
    {
        GameController.holdResearch.ResearchEnterPlanetFour();
    }
}
