/*
 * Switches one panel area between two contents, thingMakerContent and ideaListerContent. Each
 * content's CanvasGroup is set either fully visible and interactive or fully hidden and
 * click-through, and the two buttons' fill and text colours are kept in step. Start fills the
 * thing maker button and, on the Phone device setting only, also shows the thing maker content and
 * hides the idea lister. Each select method acts only when its own content is hidden and the
 * boot-up panel is neither "ps" nor "il". It then plays its sound, clears its informer, records
 * psFocus and calls a TapController method at once.
 */
using UnityEngine;
using UnityEngine.UI;
public class PowerSpenderToggle : MonoBehaviour
{
    public Image buttonTm;
    public Image buttonIl;
    public Text textTm;
    public Text textIl;
    public Color colorWhite;
    public Color colorBg;
    // Start is called before the first frame update
    void Start()
    {
        // Outside Phone, only the fills are set here, and text colours and content visibility keep
        // whatever values they already had.
        buttonTm.fillCenter = true;
        buttonIl.fillCenter = false;

        if(UIController.deviceStr == "Phone")
        {
            textTm.color = colorBg;
            textIl.color = colorWhite;
            GameController.thingMakerContent.GetComponent<CanvasGroup>().alpha = 1;
            GameController.thingMakerContent.GetComponent<CanvasGroup>().interactable = true;
            GameController.thingMakerContent.GetComponent<CanvasGroup>().blocksRaycasts = true;
            GameController.ideaListerContent.GetComponent<CanvasGroup>().alpha = 0;
            GameController.ideaListerContent.GetComponent<CanvasGroup>().interactable = false;
            GameController.ideaListerContent.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }

    public void SelectTM()
    {
        // Alpha 0 is the test for hidden, so tapping the tab that is already shown does nothing.
        if (GameController.thingMakerContent.GetComponent<CanvasGroup>().alpha == 0)
        {
            if(GameController.bootUpControl.currentPanel != "ps" && GameController.bootUpControl.currentPanel != "il")
            {
                buttonTm.fillCenter = true;
                buttonIl.fillCenter = false;
                textTm.color = colorBg;
                textIl.color = colorWhite;
                GameController.thingMakerContent.GetComponent<CanvasGroup>().alpha = 1;
                GameController.thingMakerContent.GetComponent<CanvasGroup>().interactable = true;
                GameController.thingMakerContent.GetComponent<CanvasGroup>().blocksRaycasts = true;
                GameController.ideaListerContent.GetComponent<CanvasGroup>().alpha = 0;
                GameController.ideaListerContent.GetComponent<CanvasGroup>().interactable = false;
                GameController.ideaListerContent.GetComponent<CanvasGroup>().blocksRaycasts = false;
                GameController.soundController.PlayUi(GameController.soundController.uiThingMaker);
                GameController.informerControl.InformerClear("thingmaker");
                TapController.psFocus = "thingmaker";
                // Cancelling any pending ContractResearch invoke before calling it directly runs
                // it now and keeps a delayed copy from running later.
                GameController.tapController.CancelInvoke("ContractResearch");
                GameController.tapController.ContractResearch();
            }
        }
      
        
    }

    public void SelectIL()
    {
        if (GameController.ideaListerContent.GetComponent<CanvasGroup>().alpha == 0)
        {
            if (GameController.bootUpControl.currentPanel != "ps" && GameController.bootUpControl.currentPanel != "il")
            {
                buttonTm.fillCenter = false;
                buttonIl.fillCenter = true;
                textTm.color = colorWhite;
                textIl.color = colorBg;
                GameController.thingMakerContent.GetComponent<CanvasGroup>().alpha = 0;
                GameController.thingMakerContent.GetComponent<CanvasGroup>().interactable = false;
                GameController.thingMakerContent.GetComponent<CanvasGroup>().blocksRaycasts = false;
                GameController.ideaListerContent.GetComponent<CanvasGroup>().alpha = 1;
                GameController.ideaListerContent.GetComponent<CanvasGroup>().interactable = true;
                GameController.ideaListerContent.GetComponent<CanvasGroup>().blocksRaycasts = true;
                GameController.soundController.PlayUi(GameController.soundController.uiIdeaLister);
                GameController.informerControl.InformerClear("idealister");
                TapController.psFocus = "idealister";
                // ContractItems runs only on Phone and only when an item is selected. As in
                // SelectTM, any pending invoke is cancelled first.
                if(UIController.deviceStr == "Phone")
                {
                    if(TapController.selectedItem != null)
                    {
                        GameController.tapController.CancelInvoke("ContractItems");
                        GameController.tapController.ContractItems();
                    }
                }
            }
        }
    }
}
