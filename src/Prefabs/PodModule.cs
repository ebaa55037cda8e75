/*
 * Pod Module idea. SetData puts its localised title, a cost of 25,000, the description, the icon
 * and a visible Important marker onto the ResearchData on this object. ResearchThing calls
 * HoldResearch.ResearchPodModule, which creates a pod under the hopper.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class PodModule : MonoBehaviour, IResearchable
{
    ResearchData research;
    int cost = 25000;

    public void SetData()
    {
        ResearchData rd = gameObject.GetComponent<ResearchData>();
        if(Localise.language != "AR")
        {
            rd.titleSpan.text = GameController.localise.researchPodModule[Localise.languageInt];
        }else
        {
            rd.titleSpan.text = ArabicFixer.Fix(GameController.localise.researchPodModule[Localise.languageInt]);
        }
        rd.cost = cost;
        rd.description = GameController.localise.CreateResearchDescription("PodModule");
        // The sprite is set on the Image of rd.icon, so that object must carry an Image component.
        rd.icon.gameObject.GetComponent<Image>().sprite = GameController.holdPrefabs.researchPodModule;
        rd.gameObject.transform.Find("Important").gameObject.SetActive(true);
    }

    public void ResearchThing()
    {
        GameController.holdResearch.ResearchPodModule();
    }
}
