/*
 * Switches the view between two camera anchors, pvCameraAnchor and svCameraAnchor, by activating
 * one and deactivating the other, and keeps the two buttons' fill and text colours in step with
 * whichever is active. Start always opens on the planet anchor. Until the static storySaid flag is
 * set, Start also lays a highlight over the system button and pulses it through PulseButton. The
 * first SelectSp call runs a one-time story sequence and sets storySaid, which ends the pulse.
 * When blur is allowed, both select methods also repoint the two blur effects at the chosen view's
 * camera component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlanetLookerToggle : MonoBehaviour
{
    public Image buttonPl;
    public Image buttonSp;
    public Text textPl;
    public Text textSp;
    public Color colorWhite;
    public Color colorBg;
    /// <summary>
    /// Current highlight alpha. PulseButton counts it down from 1 and refills it once it reaches 0.
    /// </summary>
    float pulseVal = 0;
    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across scene loads. Once true,
    /// the story block in SelectSp never runs again and PulseButton stops looping.
    /// </summary>
    public static bool storySaid;
    // Start is called before the first frame update
    void Start()
    {
           
            // The active button is drawn filled with its label in the background colour, and the
            // other is drawn hollow with white text. SelectPl and SelectSp swap these four values
            // the same way.
            buttonPl.fillCenter = true;
            buttonSp.fillCenter = false;
            textPl.color = colorBg;
            textSp.color = colorWhite;
            GameController.pvCameraAnchor.SetActive(true);
            GameController.svCameraAnchor.SetActive(false);
        if (storySaid == false)
        {
            // Both objects are direct children of this one, so copying size and anchored position
            // places the highlight exactly over the system button.
            RectTransform highlight = gameObject.transform.Find("Highlight").GetComponent<RectTransform>();
            RectTransform pointerHighlight = gameObject.transform.Find("System Peeker Button").GetComponent<RectTransform>();
            highlight.sizeDelta = pointerHighlight.sizeDelta;
            highlight.anchoredPosition = pointerHighlight.anchoredPosition;
            highlight.gameObject.SetActive(true);
            // Stopping by name first keeps a second pulse coroutine from running alongside one
            // that is already going.
            StopCoroutine("PulseButton");
            StartCoroutine("PulseButton");
        }
   
    }

    public void SelectPl()
    {
        // Three gates are checked in order. The view may change only when no event horizon
        // approach is under way or the horizon has already been reached, when no time travel is
        // active, and when no reality jump is running. If any gate fails, the disabled sound plays
        // instead.
        if(PhysicsController.approachEventHorizon == false || PhysicsController.horizonReached == true)
        {
            if (TimeTravel.timeTravelling == false)
            {
                if (GameController.jumpToReality.realityJumping == false)
                {
                    // Selecting the view that is already shown does nothing and plays no sound.
                    if (GameController.pvCameraAnchor.activeSelf == false)
                    {


                        buttonPl.fillCenter = true;
                        buttonSp.fillCenter = false;
                        textPl.color = colorBg;
                        textSp.color = colorWhite;
                        GameController.pvCameraAnchor.SetActive(true);
                        GameController.svCameraAnchor.SetActive(false);


                        // With blur allowed, woBlurTrans and psBlurTrans both take pvCamTrans as
                        // their source, and svCamTrans is disabled so only the planet one stays
                        // on.
                        if (GameController.uiController.blurAllowed == true)
                        {
                            GameController.uiController.woBlurTrans.enabled = true;
                            GameController.uiController.psBlurTrans.enabled = true;
                            GameController.uiController.woBlurTrans.source = GameController.uiController.pvCamTrans;
                            GameController.uiController.psBlurTrans.source = GameController.uiController.pvCamTrans;
                            GameController.uiController.pvCamTrans.enabled = true;
                            GameController.uiController.svCamTrans.enabled = false;
                        }

                        GameController.soundController.PlayUi(GameController.soundController.uiPlanetLooker);
                    }
                }
                else
                {
                    GameController.soundController.PlaySfx(GameController.soundController.uiDisabled);
                }
            }
            else
            {
                GameController.soundController.PlaySfx(GameController.soundController.uiDisabled);
            }
        }else
        {
            GameController.soundController.PlaySfx(GameController.soundController.uiDisabled);
        }
    }
    
    public void SelectSp()
    {
        // Unlike SelectPl, this method has no event horizon or time travel gate and plays no
        // disabled sound when it is blocked.
        if (GameController.svCameraAnchor.activeSelf == false)
        {
            if (GameController.jumpToReality.realityJumping == false)
            {
                // Runs on the first visit only. It adds a PlanetBooster entry to the research idea
                // list, sets orbitingMass to 3 and refreshes that localised value, and queues the
                // fourteen messages m40 to m53 with the same arguments. It then sets storySaid so
                // that neither this block nor the pulse repeats.
                if (storySaid == false)
                {
                    GameObject planetBooster = Instantiate(HoldPrefabs.uiResearch, HoldResearch.ideaList, false);
                    planetBooster.AddComponent<PlanetBooster>();
                    planetBooster.name = "PlanetBooster";
                    GameController.orbitingMass = 3;
                    GameController.localise.UpdateData("orbiting");
                    WordOutputter.QueueMessage(GameController.woScript.m40, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m41, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m42, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m43, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m44, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m45, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m46, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m47, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m48, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m49, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m50, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m51, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m52, "text", 1.5f);
                    WordOutputter.QueueMessage(GameController.woScript.m53, "text", 1.5f);
                    storySaid = true;
                    // PulseButton leaves behind the last alpha it set, so the highlight is
                    // switched off explicitly here.
                    RectTransform highlight = gameObject.transform.Find("Highlight").GetComponent<RectTransform>();
                    highlight.gameObject.SetActive(false);
                }

                buttonPl.fillCenter = false;
                buttonSp.fillCenter = true;
                textPl.color = colorWhite;
                textSp.color = colorBg;
                GameController.svCameraAnchor.SetActive(true);
                GameController.pvCameraAnchor.SetActive(false);

                if (GameController.uiController.blurAllowed == true)
                {
                    GameController.uiController.woBlurTrans.enabled = true;
                    GameController.uiController.psBlurTrans.enabled = true;
                    GameController.uiController.woBlurTrans.source = GameController.uiController.svCamTrans;
                    GameController.uiController.psBlurTrans.source = GameController.uiController.svCamTrans;
                    GameController.uiController.pvCamTrans.enabled = false;
                    GameController.uiController.svCamTrans.enabled = true;
                }

                GameController.soundController.PlayUi(GameController.soundController.uiSystemPeeker);
            }
        }
    }

    /// <summary>
    /// Produces a sawtooth. The alpha jumps to 1, falls by the frame time each frame, and refills
    /// once it reaches 0 or below. At 60 frames per second, one cycle takes about 60 frames,
    /// roughly one second. Highlight is looked up again each frame, and the loop ends on the first
    /// frame that finds storySaid true.
    /// </summary>
    IEnumerator PulseButton()
    {
        while (storySaid == false)
        {
            CanvasGroup highlight = gameObject.transform.Find("Highlight").GetComponent<CanvasGroup>();
            if (pulseVal <= 0)
            {
                pulseVal = 1f;
            }




            highlight.alpha = pulseVal;
            pulseVal -= Time.deltaTime;
            yield return null;
        }
    }
}
