using UnityEngine;
using System.Collections;

/// <summary>
/// Score screen: shows the last level's score, updates that level's best, and offers replay or
/// returning to the menu.
/// </summary>
[System.Serializable]
public class gui_score01 : MonoBehaviour
{
	Vector2 downTouchPosition;
	Vector2 upTouchPosition;
	
	//score screen temp
	public GameObject scoreReplay;
	public GameObject scoreContinue;
	//score gui
	public GameObject scoreGui;
	public GameObject highScoreGui;
	//score gui vars
	int lastLevel;
	int currentScore;
	int highScore;
	
	//music
	public AudioClip scoreMusicAudio;
	
	//sfx
	AudioClip sfxToPlay;
	public AudioClip menuForwardAudio;
	public AudioClip menuReplayAudio;
	
	int audioVolume;
	
	public virtual void Start (){
		
		Time.timeScale = 1;
		
		//load audio volume
		audioVolume = PlayerPrefs.GetInt("Audio Volume");
		// Uses the same inverted audio key as the front end.
		if(audioVolume == 0) AudioListener.volume = 1;
		if(audioVolume == 1) AudioListener.volume = 0;
		
		PlayMusic();
		
		//check to see which level was just played...
		lastLevel = PlayerPrefs.GetInt("Last Level Played");
		
		//construction zone...
		if(lastLevel == 0){
			//get recently stored scores...
			currentScore = PlayerPrefs.GetInt("Current Score - Construction Zone");
			highScore = PlayerPrefs.GetInt("High Score - Construction Zone");
			//if the current score is greater than the high score, overwrite the high score...
			if(currentScore >= highScore) PlayerPrefs.SetInt("High Score - Construction Zone", currentScore);
			//get any changes to the high score...
			highScore = PlayerPrefs.GetInt("High Score - Construction Zone");
			
			print(currentScore);
		}
		//skyrise...
		if(lastLevel == 1){
			//get recently stored scores...
			currentScore = PlayerPrefs.GetInt("Current Score - Skyrise");
			highScore = PlayerPrefs.GetInt("High Score - Skyrise");
			//if the current score is greater than the high score, overwrite the high score...
			if(currentScore >= highScore) PlayerPrefs.SetInt("High Score - Skyrise", currentScore);
			//get any changes to the high score...
			highScore = PlayerPrefs.GetInt("High Score - Skyrise");
			
			print(currentScore);
		}
		//cave...
		if(lastLevel == 2){
			//get recently stored scores...
			currentScore = PlayerPrefs.GetInt("Current Score - Cave");
			highScore = PlayerPrefs.GetInt("High Score - Cave");
			//if the current score is greater than the high score, overwrite the high score...
			if(currentScore >= highScore) PlayerPrefs.SetInt("High Score - Cave", currentScore);
			//get any changes to the high score...
			highScore = PlayerPrefs.GetInt("High Score - Cave");
			
			print(currentScore);
		}
		
		GuiScore();
	}

	public virtual void Update (){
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
			if(Physics.Raycast(downRay, out downHit)){
				downObject = downHit.collider.gameObject;
				
				if(Physics.Raycast(upRay, out upHit)){
					upObject = upHit.collider.gameObject;
					
					if(upObject == downObject){
						//replay
						if(upObject == scoreReplay){
							sfxToPlay = menuReplayAudio;
							StartCoroutine(ReplayLevel());
						}
						//continue
						if(upObject == scoreContinue){
							sfxToPlay = menuForwardAudio;
							StartCoroutine(MainMenu());
						}
					}
				}
			}
		}
	}

	//output score
	public virtual void  GuiScore (){
		((TextMesh) scoreGui.GetComponent(typeof(TextMesh))).text = currentScore.ToString();
		((TextMesh) highScoreGui.GetComponent(typeof(TextMesh))).text = highScore.ToString();
	}
	//replay level
	public virtual IEnumerator ReplayLevel (){
		// The clip is set only so its length can time the wait; PlayOneShot plays it separately.
		audio.clip = sfxToPlay;
		audio.PlayOneShot(sfxToPlay);
		// The scene loads only after the sound ends, so the sound is not cut off.
		yield return new WaitForSeconds(audio.clip.length);
		if(lastLevel == 0) Application.LoadLevel("constructionzone01");
		if(lastLevel == 1) Application.LoadLevel("skyrise01");
		if(lastLevel == 2) Application.LoadLevel("cave01");
	}
	//load the main menu
	public virtual IEnumerator MainMenu (){
		audio.clip = sfxToPlay;
		audio.PlayOneShot(sfxToPlay);
		yield return new WaitForSeconds(audio.clip.length);
		Application.LoadLevel("frontend01");
	}
	//play music
	public virtual void  PlayMusic (){
		audio.clip = scoreMusicAudio;
		audio.Play();
	}
}
