/*
 * Drives the touch front-end menu. Start restores the saved audio and control choices from
 * PlayerPrefs, shows them by colouring option buttons, and starts the menu music. Update turns a
 * single-finger tap into a button press by raycasting from where the touch began and from where it
 * ended, and acts only when both rays hit the same object. Panel changes are animation clips on
 * this object, settings are written straight to PlayerPrefs, and level buttons record the chosen
 * level under "Last Level Played" before loading its scene. PlaySFX reads the shared sfxToPlay
 * field, so every caller sets that field first.
 */
using UnityEngine;

[System.Serializable]
public class gui_frontend01 : MonoBehaviour
{
	/// <summary>
	/// Screen positions where the current touch began and where it last was; comparing them at
	/// touch end means a drag from one button onto another does nothing.
	/// </summary>
	Vector2 downTouchPosition;
	Vector2 upTouchPosition;
	
	public GameObject mainExit;
	public GameObject mainOptions;
	public GameObject mainPlay;
	public GameObject mainGuide;
	public GameObject mainCredits;
	
	public GameObject optionsBack;
	public GameObject optionsOff;
	public GameObject optionsOn;
	public GameObject optionsTilt;
	public GameObject optionsTouch;
	
	public GameObject playBack;
	public GameObject playLevel01;
	public GameObject playLevel02;
	public GameObject playLevel03;
	
	public GameObject guideBack;
	public GameObject guideMainNav;
	public GameObject guideMainInfo;
	public GameObject guideDyingNav;
	public GameObject guideDyingInfo;
	public GameObject guideControlsNav;
	public GameObject guideControlsInfo;
	
	public GameObject creditsBack;
	
	/// <summary>
	/// Clip each button handler assigns just before calling PlaySFX.
	/// </summary>
	AudioClip sfxToPlay;
	public AudioClip menuForwardAudio;
	public AudioClip menuBackAudio;
	public AudioClip menuSelectAudio;
	public AudioClip menuMusicAudio;
	
	/// <summary>
	/// Copy of the saved "Audio Volume" pref: 0 means sound on, 1 means muted.
	/// </summary>
	int audioVolume;
	/// <summary>
	/// Copy of the saved "Control Scheme" pref: 0 is touch steering, 1 is tilt.
	/// </summary>
	int controlSchemeCheck;
	/// <summary>
	/// Green marks the selected choice of a button pair, light green the unselected one.
	/// </summary>
	public Material materialGreen;
	public Material materialLightGreen;
	
	public virtual void  Start (){
		// Time.timeScale is global and survives scene loads, so normal time is restored on
		// entering the menu.
		Time.timeScale = 1;
		animation.Play("frontend_main_in01");
		
		//load control scheme
		controlSchemeCheck = PlayerPrefs.GetInt("Control Scheme");
		//load audio volume
		audioVolume = PlayerPrefs.GetInt("Audio Volume");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first launch gets sound on. Values
		// other than 0 or 1 match neither branch and leave the listener volume and button colours
		// unchanged.
		if(audioVolume == 0){
			AudioListener.volume = 1;
			optionsOff.renderer.material = materialLightGreen;
			optionsOn.renderer.material = materialGreen;
		}
		if(audioVolume == 1){
			AudioListener.volume = 0;
			optionsOff.renderer.material = materialGreen;
			optionsOn.renderer.material = materialLightGreen;
		}
		// A missing "Control Scheme" key likewise reads as 0, so touch is highlighted by default.
		if(controlSchemeCheck == 0){
			optionsTilt.renderer.material = materialLightGreen;
			optionsTouch.renderer.material = materialGreen;
		}
		if(controlSchemeCheck == 1){
			optionsTilt.renderer.material = materialGreen;
			optionsTouch.renderer.material = materialLightGreen;
		}		
		PlayMusic();
	}

	public virtual void  Update (){
		// Only single-finger touches count. At Began the end point is set to the start, so a tap
		// with no movement compares the same spot.
		if(Input.touchCount == 1) if(Input.GetTouch(0).phase == TouchPhase.Began){
			downTouchPosition = Input.GetTouch(0).position;
			upTouchPosition = downTouchPosition;
		}
		if(Input.touchCount == 1) if(Input.GetTouch(0).phase == TouchPhase.Moved){
			upTouchPosition = Input.GetTouch(0).position;
		}
		if(Input.touchCount == 1) if(Input.GetTouch(0).phase == TouchPhase.Ended){
			Ray downRay = Camera.main.ScreenPointToRay(downTouchPosition);
			RaycastHit downHit = new RaycastHit();
			Ray upRay = Camera.main.ScreenPointToRay(upTouchPosition);
			RaycastHit upHit = new RaycastHit();
			GameObject downObject;
			GameObject upObject;
			// A press registers only when both rays hit a collider and both hits are the same
			// object; any other release is ignored.
			if(Physics.Raycast(downRay, out downHit)){
				downObject = downHit.collider.gameObject;
				
				if(Physics.Raycast(upRay, out upHit)){
					upObject = upHit.collider.gameObject;
					
					if(upObject == downObject){
						//quit button
						if(upObject == mainExit) Application.Quit();
						//options button
						if(upObject == mainOptions){
							sfxToPlay = menuForwardAudio;
							PlaySFX();
							// The target panel's in clip plays while the main panel's out clip is
							// blended alongside it. Each back button does the reverse, pairing
							// main_in with its own panel's out clip.
							animation.Play("frontend_options_in01");
							animation.Blend("frontend_main_out01");
						}
						//play button
						if(upObject == mainPlay){
							sfxToPlay = menuForwardAudio;
							PlaySFX();
							animation.Play("frontend_play_in01");
							animation.Blend("frontend_main_out01");
						}
						//guide button
						if(upObject == mainGuide){
							sfxToPlay = menuForwardAudio;
							PlaySFX();
							animation.Play("frontend_guide_in01");
							animation.Blend("frontend_main_out01");
						}
						//credits button
						if(upObject == mainCredits){
							sfxToPlay = menuForwardAudio;
							PlaySFX();
							animation.Play("frontend_credits_in01");
							animation.Blend("frontend_main_out01");
						}
						//options - back button
						if(upObject == optionsBack){
							sfxToPlay = menuBackAudio;
							PlaySFX();
							animation.Play("frontend_main_in01");
							animation.Blend("frontend_options_out01");
						}
						//options - audio off
						if(upObject == optionsOff){
							optionsOff.renderer.material = materialGreen;
							optionsOn.renderer.material = materialLightGreen;
							// Stored 1 means muted, matching the check in Start. The listener
							// volume is also changed here, so the setting takes effect without a
							// restart.
							PlayerPrefs.SetInt("Audio Volume", 1);
							AudioListener.volume = 0;
							sfxToPlay = menuSelectAudio;
							PlaySFX();
						}
						//options - audio on
						if(upObject == optionsOn){
							optionsOff.renderer.material = materialLightGreen;
							optionsOn.renderer.material = materialGreen;
							PlayerPrefs.SetInt("Audio Volume", 0);
							AudioListener.volume = 1;
							sfxToPlay = menuSelectAudio;
							PlaySFX();
						}
						//options - control schemes
						if(upObject == optionsTilt){
							optionsTilt.renderer.material = materialGreen;
							optionsTouch.renderer.material = materialLightGreen;
							sfxToPlay = menuSelectAudio;
							PlaySFX();
							// Tilt is stored as 1 and touch as 0; movement_player01 reads this
							// value when a level starts.
							PlayerPrefs.SetInt("Control Scheme", 1);
						}
						if(upObject == optionsTouch){
							optionsTilt.renderer.material = materialLightGreen;
							optionsTouch.renderer.material = materialGreen;
							sfxToPlay = menuSelectAudio;
							PlaySFX();
							PlayerPrefs.SetInt("Control Scheme", 0);
						}
						//play - back
						if(upObject == playBack){
							sfxToPlay = menuBackAudio;
							PlaySFX();
							animation.Play("frontend_main_in01");
							animation.Blend("frontend_play_out01");
						}
						//play - level 01
						if(upObject == playLevel01){
							sfxToPlay = menuSelectAudio;
							PlaySFX();
							// The values 0, 1 and 2 index the three levels. The in-game menu and
							// the score screen use this number to pick per-level score keys and
							// the scene to replay.
							PlayerPrefs.SetInt("Last Level Played", 0);
							Application.LoadLevel("constructionzone01");
						}
						//play - level 02
						if(upObject == playLevel02){
							sfxToPlay = menuSelectAudio;
							PlaySFX();
							PlayerPrefs.SetInt("Last Level Played", 1);
							Application.LoadLevel("skyrise01");
						}
						//play - level 03
						if(upObject == playLevel03){
							sfxToPlay = menuSelectAudio;
							PlaySFX();
							PlayerPrefs.SetInt("Last Level Played", 2);
							Application.LoadLevel("cave01");
						}
						//guide - back
						if(upObject == guideBack){
							sfxToPlay = menuBackAudio;
							PlaySFX();
							animation.Play("frontend_main_in01");
							animation.Blend("frontend_guide_out01");
						}
						//guide - main
						if(upObject == guideMainNav){
							sfxToPlay = menuSelectAudio;
							PlaySFX();
							// The guide has three tabs. Each nav button highlights itself, dims
							// the other two, and shows only its own info renderer.
							guideMainNav.renderer.material = materialGreen;
							guideDyingNav.renderer.material = materialLightGreen;
							guideControlsNav.renderer.material = materialLightGreen;
							guideMainInfo.renderer.enabled = true;
							guideDyingInfo.renderer.enabled = false;
							guideControlsInfo.renderer.enabled = false;
						}
						//guide - dying
						if(upObject == guideDyingNav){
							sfxToPlay = menuSelectAudio;
							PlaySFX();
							guideMainNav.renderer.material = materialLightGreen;
							guideDyingNav.renderer.material = materialGreen;
							guideControlsNav.renderer.material = materialLightGreen;
							guideMainInfo.renderer.enabled = false;
							guideDyingInfo.renderer.enabled = true;
							guideControlsInfo.renderer.enabled = false;
						}
						//guide - controls
						if(upObject == guideControlsNav){
							sfxToPlay = menuSelectAudio;
							PlaySFX();
							guideMainNav.renderer.material = materialLightGreen;
							guideDyingNav.renderer.material = materialLightGreen;
							guideControlsNav.renderer.material = materialGreen;
							guideMainInfo.renderer.enabled = false;
							guideDyingInfo.renderer.enabled = false;
							guideControlsInfo.renderer.enabled = true;
						}
						//credits - back
						if(upObject == creditsBack){
							sfxToPlay = menuBackAudio;
							PlaySFX();
							animation.Play("frontend_main_in01");
							animation.Blend("frontend_credits_out01");
						}
					}
				}
			}
		}
	}

	public virtual void  PlayMusic (){
		// The music becomes the source's main clip. PlaySFX uses PlayOneShot, which plays over the
		// music without replacing it.
		audio.clip = menuMusicAudio;
		audio.Play();
	}
	public virtual void PlaySFX(){
		// Plays whatever clip the last handler stored in sfxToPlay.
		audio.PlayOneShot(sfxToPlay);
	}
}
