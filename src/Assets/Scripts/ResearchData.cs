/*
 * A single entry in a list of purchasable research ideas. On start it fills in its texts, grows
 * the shared idea list by one row, and re-stacks the unresearched sibling entries in ascending
 * order of cost. ResearchItem buys it: it runs the attached IResearchable's effect, spends power,
 * shrinks the list, re-stacks the remaining siblings, records the name and destroys the entry.
 * ShiftLayout and the ShiftItemLayout coroutine animate between the collapsed view (title shown)
 * and the expanded view (description and buy button shown). A check one frame after start appends
 * the cost to descriptions that are too tall.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ResearchData : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

	public int cost;
	public Text costSpan;
	public CanvasGroup group;
	public bool researched;
	public List<ResearchData> childList = new List<ResearchData>();
	public RectTransform rectDescription;
	public RectTransform rectCost;
	public GameObject extraInfo;
	public Text titleSpan;
	public GameObject icon;
	public string description;
	public Text descriptionSpan;
	public CanvasGroup important;
	public CanvasGroup highlight;
	public bool itemHover;
	public float currentItemAlpha;
	public float currentItemAlphaDiff;
	public Image dividerTop;
	public Image dividerBottom;
	public GameObject buyButton;
	public Button expandButton;
	private Material uiMask;
	/// <summary>
	/// itemFadeT is the elapsed animation time, reset by ShiftLayout. The Shift fields hold the
	/// start values and the TargetShift fields hold the end values of the current animation.
	/// </summary>
	private float itemFadeT;
	private float itemFadeDuration;
	private float itemShiftX;
	private float itemShiftAlpha;
	private float itemTargetShiftX;
	private float itemTargetShiftAlpha;
	public bool longDescription;

	public void OnPointerEnter(PointerEventData eventData){
		if(UIController.platStr == "Computer" || UIController.platStr == "ComputerSmall"){
			GameController.tapController.ExpandResearch(this);
		}
	}

	public void OnPointerExit(PointerEventData eventData){
		if(UIController.platStr == "Computer" || UIController.platStr == "ComputerSmall"){
			GameController.tapController.ContractResearch();
		}
	}


	void Awake(){
		// The informer is raised for the idea list unless that panel is already in focus, and
		// never while a saved game is loading.
		if(!(TapController.psFocus == "idealister" && TapController.panelFocus == "ps")){
			if(!GameController.gameLoading){
				GameController.informerControl.InformerUp("idealister");
			}
		}
	}

	void Start () {
		GameController.holdResources.noIdeas.SetActive(false);
		itemFadeDuration = GameController.tapController.itemFadeDuration;
		GameController.uiController.ResizeResearch(gameObject);
		RectTransform rect = HoldResearch.ideaList.GetComponent<RectTransform>();
		// Each entry adds one itemHeight to the list's height. ResearchItem removes it again when
		// the entry is bought outside of loading.
		rect.sizeDelta = new Vector2(0, rect.rect.height + UIController.itemHeight);
		// SetData is called before description and cost are read further down.
		IResearchable component = gameObject.GetComponent(typeof(IResearchable)) as IResearchable;
		component.SetData();

		if(Localise.language != "AR"){
			descriptionSpan.text = description;
		}else{
			descriptionSpan.text = ArabicSupport.ArabicFixer.Fix(description);
		}

		// On desktop, hovering already expands the entry, so the buy button is hidden and a click
		// buys directly. Elsewhere the first tap only expands the entry.
		if(UIController.platStr == "Computer" || UIController.platStr == "ComputerSmall"){
			buyButton.SetActive(false);
			expandButton.onClick.AddListener(() => ResearchItem());
		}else{
			expandButton.onClick.AddListener(() => GameController.tapController.ExpandResearch(this));
		}

		if(Localise.language != "AR"){
			// "n0" adds group separators and drops decimals, so 12500 shows as "12,500" under an
			// English culture.
			costSpan.text = cost.ToString("n0") + " " + GameController.localise.currentPowerUnit[Localise.languageInt];
		}else{
			costSpan.text = ArabicSupport.ArabicFixer.Fix(cost.ToString("n0") + " " + GameController.localise.currentPowerUnit[Localise.languageInt]);
		}

		GameController.holdResearch.CheckResearchAffordable();

		// The parent's children include this entry. With sibling costs 300, 100 and 200, they are
		// placed at y = 0, -itemHeight and -2*itemHeight in the order 100, 200, 300.
		foreach(Transform child in gameObject.transform.parent){
			ResearchData childComponent = child.GetComponent<ResearchData>();
			if(child.gameObject.activeSelf && !childComponent.researched){
				childList.Add(childComponent);
			}
		}
		if(childList.Count > 0){
			childList.Sort((a, b) => a.cost.CompareTo(b.cost));
		}
		int n = 0;
		foreach(ResearchData child in childList){
			child.transform.localPosition = new Vector2(child.transform.localPosition.x, -UIController.itemHeight * n);
			n++;
		}

		StartCoroutine("CheckLineCount");

	}

	void Update(){
		// The highlight fades at 3 alpha per second, so the 0.8 set by ShiftLayout is gone after
		// about 0.27 seconds.
		if(highlight.alpha > 0){
			highlight.alpha -= 3 * Time.deltaTime;
		}
	}

	public void ResearchItem(){
		// The purchase goes ahead when the player can afford it, while a game is loading (which
		// replays research without spending power), or when solOpened is set.
		if(HoldResources.power >= cost || GameController.gameLoading || GameController.planetPuzzles.solOpened){
			IResearchable component = gameObject.GetComponent(typeof(IResearchable)) as IResearchable;
			component.ResearchThing();

			if(!GameController.gameLoading){
				HoldResources.power -= cost;
				GameController.holdResources.UpdatePower();
				GameController.soundController.PlayUi(GameController.soundController.uiResearch);
				RectTransform rect = HoldResearch.ideaList.GetComponent<RectTransform>();
				rect.sizeDelta = new Vector2(0, rect.rect.height - UIController.itemHeight);
			}
				
			GameController.holdResources.UpdatePowerGain();
			// Setting researched before rebuilding childList leaves this entry out, so the
			// remaining siblings close the gap it leaves.
			researched = true;

			childList = new List<ResearchData>();
			foreach(Transform child in gameObject.transform.parent){
				ResearchData childComponent = child.GetComponent<ResearchData>();
				if(child.gameObject.activeSelf && !childComponent.researched){
					childList.Add(childComponent);
				}
			}
			if(childList.Count > 0){
				childList.Sort((a, b) => a.cost.CompareTo(b.cost));
			}
			int n = 0;
			foreach(ResearchData child in childList){
				child.transform.localPosition = new Vector2(child.transform.localPosition.x, -UIController.itemHeight * n);
				n++;
			}

			GameController.holdResearch.researchComplete.Add(gameObject.name);
			GameController.tapController.ContractResearch();
			// Destroy only takes effect at the end of the frame, so childCount still counts this
			// entry; a count of 1 means it was the last one.
			if(gameObject.transform.parent.childCount == 1){
				GameController.holdResources.noIdeas.SetActive(true);
			}
			foreach(Transform t in HoldResources.thingMakerList){
				ItemData thingComponent = t.gameObject.GetComponent<ItemData>();
				if(thingComponent != null){
					thingComponent.UpdateInfo();
				}
			}
			Destroy(gameObject);
		}else{
			Debug.Log("Not enough watts");
			GameController.soundController.PlaySfx(GameController.soundController.uiDisabled);
		}
		// This runs whether or not the purchase succeeded, so affordability indicators reflect the
		// current power.
		GameController.holdResearch.CheckResearchAffordable();
	}


	public void TriggerEnter(){
		itemHover = true;
	}

	public void TriggerExit(){
		itemHover = false;
	}

	public void ShiftLayout(bool expand){
		// Stopping the running animation keeps two coroutines from writing the same values. Taking
		// the start values from the current state lets a reversal begin from where the previous
		// animation stopped.
		StopCoroutine("ShiftItemLayout");
		itemFadeT = 0;
		itemShiftX = rectCost.anchoredPosition.x;
		itemShiftAlpha = titleSpan.gameObject.GetComponent<CanvasGroup>().alpha;

		if(expand){
			highlight.gameObject.GetComponent<Image>().color = new Color32(255,62,62,255);
			highlight.alpha = 0.8f;
		}

		if(expand){
			itemTargetShiftX = 0;
			itemTargetShiftAlpha = 0;
		}else{
			RectTransform rectTitle = titleSpan.GetComponent<RectTransform>();
			// When collapsing, cost and description slide back to the title's x position and the
			// title fades back in.
			itemTargetShiftX = rectTitle.anchoredPosition.x;
			itemTargetShiftAlpha = 1;
		}

		StartCoroutine("ShiftItemLayout", expand);
	}

	IEnumerator ShiftItemLayout(bool expand){
		while(itemFadeT < itemFadeDuration){
			// Both values ease from their start toward their target over itemFadeDuration.
			// Description and buy button use the inverse of the title's alpha, so one view fades
			// in as the other fades out.
			float titleAlpha = MathFunctions.EaseOutExpo(itemFadeT, itemShiftAlpha, itemTargetShiftAlpha -itemShiftAlpha, itemFadeDuration);
			float costDescPos = MathFunctions.EaseOutExpo(itemFadeT, itemShiftX, itemTargetShiftX -itemShiftX, itemFadeDuration);
			titleSpan.gameObject.GetComponent<CanvasGroup>().alpha = titleAlpha;
			if(longDescription){
				costSpan.gameObject.GetComponent<CanvasGroup>().alpha = titleAlpha;
			}
			important.alpha = titleAlpha;
			descriptionSpan.gameObject.GetComponent<CanvasGroup>().alpha = 1 - titleAlpha;
			buyButton.gameObject.GetComponent<CanvasGroup>().alpha = 1 - titleAlpha;
			descriptionSpan.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(costDescPos, descriptionSpan.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
			rectCost.anchoredPosition = new Vector2(costDescPos, rectCost.anchoredPosition.y);
			// The loop ends once the elapsed time reaches the duration, so the last frame applied
			// may stop slightly short of the targets.
			itemFadeT += Time.deltaTime;
			yield return null;
		}
	}

	IEnumerator CheckLineCount(){
		// Waiting one frame lets the layout size the description text before its height is
		// measured.
		yield return 0;
		// A height above three times typeTiny is treated as more than three lines, and such
		// entries show their cost inside the description.
		if(descriptionSpan.gameObject.GetComponent<RectTransform>().sizeDelta.y > GameController.uiController.typeTiny * 3){
			Debug.Log(this.gameObject.name + " description too long");
			longDescription = true;
			UpdateLongDescription();
		}
	}

	public void UpdateLongDescription(){
		IResearchable component = gameObject.GetComponent(typeof(IResearchable)) as IResearchable;
		component.SetData();
		if(longDescription){
			string c = string.Empty;
			// The cost is colored according to whether current power covers it. Each call appends
			// the colored cost to description after SetData has run.
			if(HoldResources.power >= cost){
				c = " <color=#00FFC2FF>";
			}else{
				c = " <color=#FFDF5AFF>";
			}
			description += c + cost.ToString("n0") + " " + GameController.localise.currentPowerUnit[Localise.languageInt] +"</color>";
		}

		if(Localise.language != "AR"){
			descriptionSpan.text = description;
		}else{
			descriptionSpan.text = ArabicSupport.ArabicFixer.Fix(description);
		}
	}

}
