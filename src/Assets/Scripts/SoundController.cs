/*
 * Routes sounds to four AudioSources. PlayUi and PlaySfx start one-shot clips that can overlap,
 * PlayClick replays the click source's own clip, and PlayOst picks a soundtrack clip by name.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public AudioClip uiThingMaker, uiIdeaLister, uiPlanetLooker, uiSystemPeeker, uiResearch, uiDisabled;
	public AudioClip sfxBoosterActivate, sfxSaturnForcefield, sfxTimeTravelHole;
	public AudioClip[] ost;
	public AudioSource uiSource;
	public AudioSource sfxSource;
	public AudioSource clickSource;
	public AudioSource ostSource;

	public void PlayClick(){
		clickSource.Play();
	}

	public void PlayUi(AudioClip clip){
		uiSource.PlayOneShot(clip);
	}

	public void PlaySfx(AudioClip clip){
		sfxSource.PlayOneShot(clip);
	}

	public void PlayOst(string name){
		foreach(AudioClip clip in ost){
			// An unknown name leaves the current track alone; when names are duplicated, the last
			// match is the one left playing.
			if(clip.name == name){
				ostSource.clip = clip;
				ostSource.Play();
			}
		}
	}
}
