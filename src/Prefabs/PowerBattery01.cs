/*
 * Power Battery idea. SetData writes its localised title, a cost of 5,000, the description and the
 * icon into the ResearchData on this object, and leaves the Important marker as it is.
 * ResearchThing calls HoldResearch.ResearchPowerBattery01, which raises the idle power cap by
 * 3600.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class PowerBattery01 : MonoBehaviour, IResearchable
{
    ResearchData research;
    int cost = 5000;

    public void SetData()
    {
        ResearchData rd = gameObject.GetComponent<ResearchData>();
        if(Localise.language != "AR")
        {
            rd.titleSpan.text = GameController.localise.researchPowerBattery01[Localise.languageInt];
        }else
        {
            rd.titleSpan.text = ArabicFixer.Fix(GameController.localise.researchPowerBattery01[Localise.languageInt]);
        }
        rd.cost = cost;
        rd.description = GameController.localise.CreateResearchDescription("PowerBattery01");
        rd.icon.gameObject.GetComponent<Image>().sprite = GameController.holdPrefabs.researchPowerBattery01;
    }

    public void ResearchThing()
    {
        GameController.holdResearch.ResearchPowerBattery01();
    }
}
