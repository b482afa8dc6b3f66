/*
 * Runs the in-game menu overlay. Start clears the shared score counters, reads the chosen level,
 * and places the pause and score elements at the screen's top corners before enabling input.
 * Update then handles taps on pause, reset and exit, using matching start and end raycasts through
 * the menu camera, plus the Menu and Escape keys. Static fields hold the score values, menu state
 * and level number, so they can be reached without a reference to this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gui_gamemenu01 : MonoBehaviour
{
	Vector2 downTouchPosition;
	Vector2 upTouchPosition;
	
	public GameObject pause;
	public GameObject reset;
	public GameObject exit;
	public GameObject scoreText;
	[System.NonSerialized]
	public static int pointsTextValue = 0;
	[System.NonSerialized]
	public static int scoreTextValue = 0;
	public GameObject pointsText;
	
	public GameObject gameMenuCamera;
	GameObject player;

	public GameObject gameMenuSetupPlane;
	[System.NonSerialized]
	public static bool gameMenuState;

	[System.NonSerialized]
	public static bool scoreSwitch = true;
	[System.NonSerialized]
	public static int lastLevel;
	
	public virtual void  Start (){
		// Static values survive scene loads, so a reset or replay would otherwise start with the
		// previous run's score.
		scoreSwitch = true;
		pointsTextValue = 0;
		scoreTextValue = 0;
		// The level chosen in the front end picks the keys FinalScore stores under.
		lastLevel = PlayerPrefs.GetInt("Last Level Played");
		GameMenuSetUp();
	}
	
	public virtual void  Update (){

		if(gameMenuState == true){
			if(Input.touchCount == 1) if(Input.GetTouch(0).phase == TouchPhase.Began){
				downTouchPosition = Input.GetTouch(0).position;
				upTouchPosition = downTouchPosition;
			}
			if(Input.touchCount == 1) if(Input.GetTouch(0).phase == TouchPhase.Moved){
				upTouchPosition = Input.GetTouch(0).position;
			}
			if(Input.touchCount == 1) if(Input.GetTouch(0).phase == TouchPhase.Ended){
				Ray downRay = gameMenuCamera.camera.ScreenPointToRay(downTouchPosition);
				RaycastHit downHit = new RaycastHit();
				Ray upRay = gameMenuCamera.camera.ScreenPointToRay(upTouchPosition);
				RaycastHit upHit = new RaycastHit();
				GameObject downObject;
				GameObject upObject;
				if(Physics.Raycast(downRay, out downHit)){
					downObject = downHit.collider.gameObject;
					
					if(Physics.Raycast(upRay, out upHit)){
						upObject = upHit.collider.gameObject;
						
						if(upObject == downObject){
							//pause
							if(upObject == pause) StartCoroutine(Pause());
							//reset
							if(upObject == reset){
								//reset time scale
								Time.timeScale = 1;
								//reload the current level
								Application.LoadLevel(Application.loadedLevel);
							}
							//exit;
							if(upObject == exit) FrontEnd();
						}
					}
				}
			}
			if(Input.GetKeyUp(KeyCode.Menu)) StartCoroutine(Pause());
			if(Input.GetKeyUp(KeyCode.Escape)) FrontEnd();
		}
	}

	//pause handling
	public virtual IEnumerator  Pause (){
		// Toggles between stopped and normal time, so any timeScale other than 1 is treated as
		// paused. On resume the tilt is recalibrated, making the device's current pose neutral.
		if(Time.timeScale == 1) Time.timeScale = 0;
		else{
			movement_player01.CalibrateGyro();
			Time.timeScale = 1;
		}
		yield return new WaitForSeconds(1);
	}
	//send back to front end
	public virtual void  FrontEnd (){
		Time.timeScale = 1;
		Application.LoadLevel("frontend01");
	}
	//points sprite handling
	public virtual void  PointsText (){
		if(scoreSwitch == true){
			GameObject pTextPlane = pointsText;
			Quaternion pTextPlaneRot = Quaternion.identity;
			// Each popup gets a random tilt of up to 30 degrees either way on each axis.
			pTextPlaneRot.eulerAngles = new Vector3(Random.Range(-30F, 30F), Random.Range(-30F, 30F), Random.Range(-30F, 30F));
			((TextMesh) pTextPlane.GetComponent(typeof(TextMesh))).text = pointsTextValue.ToString();
			// The text is set on the source object before cloning, so the clone carries it. The
			// clone is offset in world space from the menu camera by ±1.66 in x, ±1 in y and 2 to
			// 8 in z, and is destroyed after 1.25 seconds.
			pTextPlane = (GameObject) Instantiate(pTextPlane, gameMenuCamera.transform.position + new Vector3(Random.Range(-1.66F, 1.66F), Random.Range(-1F, 1F), Random.Range(2F, 8F)), pTextPlaneRot);
			Destroy(pTextPlane, 1.25F);
		}
	}
	//score sprite handling
	public virtual void  ScoreText (){
		if(scoreSwitch == true){
			((TextMesh) scoreText.GetComponent(typeof(TextMesh))).text = scoreTextValue.ToString();
			scoreText.animation.Play();
		}
	}
	//transform and configure GUI components
	public virtual void GameMenuSetUp (){
	
		int screen_x = Screen.width;
		int screen_y = Screen.height;
		// Screen y runs upward from the bottom, so (0, height) is the top-left corner. This object
		// moves to where that ray hits a collider and stays put if nothing is hit.
		Vector2 pause_vector = new Vector2(0, screen_y);
		Ray pause_ray = gameMenuCamera.camera.ScreenPointToRay(pause_vector);
		RaycastHit pause_hit;
		pause_hit = new RaycastHit();
		if(Physics.Raycast(pause_ray, out pause_hit)){
			transform.position = pause_hit.point;
		}
		// (width, height) is the top-right corner, where the score text is placed.
		Vector2 score_vector = new Vector2(screen_x, screen_y);
		Ray score_ray = gameMenuCamera.camera.ScreenPointToRay(score_vector);
		RaycastHit score_hit;
		score_hit = new RaycastHit();
		if(Physics.Raycast(score_ray, out score_hit)){
			scoreText.transform.position = score_hit.point;
		}
		// The setup plane is removed only after both rays have been cast, and input is enabled
		// after that.
		Destroy(gameMenuSetupPlane);
		gameMenuState = true;
		// Keeps the screen awake while tilt controls are used.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	//store final score
	public virtual void  FinalScore (){
		// A lastLevel outside 0 to 2 stores nothing.
		if(lastLevel == 0) PlayerPrefs.SetInt("Current Score - Construction Zone", scoreTextValue);
		if(lastLevel == 1) PlayerPrefs.SetInt("Current Score - Skyrise", scoreTextValue);
		if(lastLevel == 2) PlayerPrefs.SetInt("Current Score - Cave", scoreTextValue);
	}
}
