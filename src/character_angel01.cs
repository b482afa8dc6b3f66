/*
 * Scores the player character's collisions and ends the level when it reaches the shaft floor.
 * Each hit on a tagged obstacle is sorted by relative speed into a light, medium or heavy band.
 * The band's points go into the static score fields of gui_gamemenu01, whose display methods are
 * then called, and the player camera's camera_player01 shakes and plays sounds chosen by the
 * obstacle's material. Every obstacle is retagged after its first contact, so it never scores
 * again. Touching the shaftFloor trigger stops scoring, shows the final score and starts the white
 * fade held on the player camera.
 */
using UnityEngine;

[System.Serializable]
public class character_angel01 : MonoBehaviour
{
	/// <summary>
	/// Both cameras are found by tag once, in Start; every handler below reaches the GUI and sound
	/// components through them and looks the component up again on each call.
	/// </summary>
	private GameObject playerCamera;
	private GameObject guiCamera;
	/// <summary>
	/// Points for each band on static and rock obstacles; each band is three times the one below
	/// (50, 150, 450).
	/// </summary>
	private int staticPointsLight = 50;
	private int staticPointsMedium = 150;
	private int staticPointsHeavy = 450;
	/// <summary>
	/// Points for each band on dynamic, glass, metal, wood and wires obstacles, each double the
	/// matching static value.
	/// </summary>
	private int dynamicPointsLight = 100;
	private int dynamicPointsMedium = 300;
	private int dynamicPointsHeavy = 900;
	/// <summary>
	/// Relative-speed thresholds that split the bands. Light is above 7.5 and below 12.5, medium is
	/// above 12.5 and below 15, and heavy is above 15. Each test is strict, so a speed of exactly
	/// 12.5 or exactly 15 falls in no band and scores nothing, as does any speed of 7.5 or less.
	/// </summary>
	private float lightImpact = 7.5f;
	private float mediumImpact = 12.5f;
	private float heavyImpact = 15f;
	
	public virtual void Start()
	{
		// FindWithTag returns an active object carrying that tag, or null when none exists.
		playerCamera = GameObject.FindWithTag("playerCamera");
		guiCamera = GameObject.FindWithTag("guiCamera");
	}
	
	/// <summary>
	/// There is one block for each obstacle tag. The blocks are plain ifs in sequence, not else-if,
	/// but each one ends by retagging the obstacle to nullObstacle, so no later tag test can match
	/// the same object in this call.
	/// </summary>
	public virtual void OnCollisionEnter(Collision obstacleCollision)
	{
		// Static obstacles score from the static table and play the body impact sound, and the
		// heavy band adds the heavy sound.
		if (obstacleCollision.gameObject.tag == "staticObstacle")
		{
			// Worked case: a speed of 10 passes this test (10 > 7.5) and the next (10 < 12.5), so
			// the light award of 50 is given. The medium test fails because 10 <= 12.5, and the
			// heavy test fails because 10 <= 15. At most one of the three bands can match.
			if (!(obstacleCollision.relativeVelocity.magnitude <= lightImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= mediumImpact))
				{
					// The running score accumulates, while the last-award value is overwritten
					// with just this hit's points; both are set before PointsText and ScoreText
					// run, so the new values are in place for those calls.
					gui_gamemenu01.scoreTextValue += staticPointsLight;
					gui_gamemenu01.pointsTextValue = staticPointsLight;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				}
			}
			// The medium band is strictly between 12.5 and 15; for example, a speed of 14 adds 150
			// here.
			if (!(obstacleCollision.relativeVelocity.magnitude <= mediumImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= heavyImpact))
				{
					gui_gamemenu01.scoreTextValue += staticPointsMedium;
					gui_gamemenu01.pointsTextValue = staticPointsMedium;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				}
			}
			// The heavy band has no upper limit. It also plays HeavyImpactSFX on top of the
			// material sound, so two one-shot clips play at once.
			if (!(obstacleCollision.relativeVelocity.magnitude <= heavyImpact))
			{
				gui_gamemenu01.scoreTextValue += staticPointsHeavy;
				gui_gamemenu01.pointsTextValue = staticPointsHeavy;
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).HeavyImpactSFX();
			}
			// Retagging runs whether or not any band matched, so an obstacle counts only on its
			// first contact, even a soft contact that scored nothing. Layer 12 moves the obstacle
			// to another physics layer, and the project's collision matrix sets what that layer
			// collides with.
			obstacleCollision.gameObject.tag = "nullObstacle";
			obstacleCollision.gameObject.layer = 12;
		}
		// Rock obstacles use the static points table but play the rock impact sound in place of
		// the body sound.
		if (obstacleCollision.gameObject.tag == "rockObstacle")
		{
			// The bands are the same three strict ones as in the static block, so the same
			// boundary speeds score nothing here.
			if (!(obstacleCollision.relativeVelocity.magnitude <= lightImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= mediumImpact))
				{
					gui_gamemenu01.scoreTextValue += staticPointsLight;
					gui_gamemenu01.pointsTextValue = staticPointsLight;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).RockImpactSFX();
				}
			}
			if (!(obstacleCollision.relativeVelocity.magnitude <= mediumImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= heavyImpact))
				{
					gui_gamemenu01.scoreTextValue += staticPointsMedium;
					gui_gamemenu01.pointsTextValue = staticPointsMedium;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).RockImpactSFX();
				}
			}
			// A heavy rock hit plays the rock sound and the heavy sound together.
			if (!(obstacleCollision.relativeVelocity.magnitude <= heavyImpact))
			{
				gui_gamemenu01.scoreTextValue += staticPointsHeavy;
				gui_gamemenu01.pointsTextValue = staticPointsHeavy;
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).RockImpactSFX();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).HeavyImpactSFX();
			}
			obstacleCollision.gameObject.tag = "nullObstacle";
			obstacleCollision.gameObject.layer = 12;
		}
		// From here on every material uses the dynamic table; a speed of 14 against a dynamic
		// obstacle adds 300 to the score and sets the shown award to 300.
		if (obstacleCollision.gameObject.tag == "dynamicObstacle")
		{
			if (!(obstacleCollision.relativeVelocity.magnitude <= lightImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= mediumImpact))
				{
					gui_gamemenu01.scoreTextValue += dynamicPointsLight;
					gui_gamemenu01.pointsTextValue = dynamicPointsLight;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				}
			}
			if (!(obstacleCollision.relativeVelocity.magnitude <= mediumImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= heavyImpact))
				{
					gui_gamemenu01.scoreTextValue += dynamicPointsMedium;
					gui_gamemenu01.pointsTextValue = dynamicPointsMedium;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				}
			}
			// A speed of 20 lands here: the score rises by 900, and the shown award becomes 900,
			// replacing whatever the previous hit showed.
			if (!(obstacleCollision.relativeVelocity.magnitude <= heavyImpact))
			{
				gui_gamemenu01.scoreTextValue += dynamicPointsHeavy;
				gui_gamemenu01.pointsTextValue = dynamicPointsHeavy;
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).HeavyImpactSFX();
			}
			obstacleCollision.gameObject.tag = "nullObstacle";
			obstacleCollision.gameObject.layer = 12;
		}
		// Glass scores like a dynamic obstacle but swaps the body sound for the glass sound.
		if (obstacleCollision.gameObject.tag == "glassObstacle")
		{
			if (!(obstacleCollision.relativeVelocity.magnitude <= lightImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= mediumImpact))
				{
					gui_gamemenu01.scoreTextValue += dynamicPointsLight;
					gui_gamemenu01.pointsTextValue = dynamicPointsLight;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).GlassImpactSFX();
				}
			}
			if (!(obstacleCollision.relativeVelocity.magnitude <= mediumImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= heavyImpact))
				{
					gui_gamemenu01.scoreTextValue += dynamicPointsMedium;
					gui_gamemenu01.pointsTextValue = dynamicPointsMedium;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).GlassImpactSFX();
				}
			}
			// A heavy glass hit plays the glass sound and the heavy sound together.
			if (!(obstacleCollision.relativeVelocity.magnitude <= heavyImpact))
			{
				gui_gamemenu01.scoreTextValue += dynamicPointsHeavy;
				gui_gamemenu01.pointsTextValue = dynamicPointsHeavy;
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).GlassImpactSFX();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).HeavyImpactSFX();
			}
			obstacleCollision.gameObject.tag = "nullObstacle";
			obstacleCollision.gameObject.layer = 12;
		}
		// Metal, and wood below it, behave exactly like the dynamic block, with dynamic points and
		// the body sound.
		if (obstacleCollision.gameObject.tag == "metalObstacle")
		{
			if (!(obstacleCollision.relativeVelocity.magnitude <= lightImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= mediumImpact))
				{
					gui_gamemenu01.scoreTextValue += dynamicPointsLight;
					gui_gamemenu01.pointsTextValue = dynamicPointsLight;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				}
			}
			if (!(obstacleCollision.relativeVelocity.magnitude <= mediumImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= heavyImpact))
				{
					gui_gamemenu01.scoreTextValue += dynamicPointsMedium;
					gui_gamemenu01.pointsTextValue = dynamicPointsMedium;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				}
			}
			if (!(obstacleCollision.relativeVelocity.magnitude <= heavyImpact))
			{
				gui_gamemenu01.scoreTextValue += dynamicPointsHeavy;
				gui_gamemenu01.pointsTextValue = dynamicPointsHeavy;
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).HeavyImpactSFX();
			}
			obstacleCollision.gameObject.tag = "nullObstacle";
			obstacleCollision.gameObject.layer = 12;
		}
		if (obstacleCollision.gameObject.tag == "woodObstacle")
		{
			if (!(obstacleCollision.relativeVelocity.magnitude <= lightImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= mediumImpact))
				{
					gui_gamemenu01.scoreTextValue += dynamicPointsLight;
					gui_gamemenu01.pointsTextValue = dynamicPointsLight;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				}
			}
			if (!(obstacleCollision.relativeVelocity.magnitude <= mediumImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= heavyImpact))
				{
					gui_gamemenu01.scoreTextValue += dynamicPointsMedium;
					gui_gamemenu01.pointsTextValue = dynamicPointsMedium;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				}
			}
			if (!(obstacleCollision.relativeVelocity.magnitude <= heavyImpact))
			{
				gui_gamemenu01.scoreTextValue += dynamicPointsHeavy;
				gui_gamemenu01.pointsTextValue = dynamicPointsHeavy;
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).HeavyImpactSFX();
			}
			obstacleCollision.gameObject.tag = "nullObstacle";
			obstacleCollision.gameObject.layer = 12;
		}
		// Wires play both the body sound and the wires sound in every band, so a heavy hit starts
		// three one-shot clips.
		if (obstacleCollision.gameObject.tag == "wiresObstacle")
		{
			if (!(obstacleCollision.relativeVelocity.magnitude <= lightImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= mediumImpact))
				{
					gui_gamemenu01.scoreTextValue += dynamicPointsLight;
					gui_gamemenu01.pointsTextValue = dynamicPointsLight;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).WiresImpactSFX();
				}
			}
			if (!(obstacleCollision.relativeVelocity.magnitude <= mediumImpact))
			{
				if (!(obstacleCollision.relativeVelocity.magnitude >= heavyImpact))
				{
					gui_gamemenu01.scoreTextValue += dynamicPointsMedium;
					gui_gamemenu01.pointsTextValue = dynamicPointsMedium;
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
					(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
					(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).WiresImpactSFX();
				}
			}
			if (!(obstacleCollision.relativeVelocity.magnitude <= heavyImpact))
			{
				gui_gamemenu01.scoreTextValue += dynamicPointsHeavy;
				gui_gamemenu01.pointsTextValue = dynamicPointsHeavy;
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).PointsText();
				(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).ScoreText();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).CameraShake();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).BodyImpactSFX();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).WiresImpactSFX();
				(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).HeavyImpactSFX();
			}
			obstacleCollision.gameObject.tag = "nullObstacle";
			obstacleCollision.gameObject.layer = 12;
		}
	}
	
	/// <summary>
	/// The level ends here. The shaftFloor object is entered as a trigger, so this handler fires on
	/// entry with no physical contact response, and it acts only for that tag.
	/// </summary>
	public virtual void OnTriggerEnter(Collider floorTrigger)
	{
		// Any other trigger is ignored.
		if (floorTrigger.gameObject.tag == "shaftFloor")
		{
			// These are the only changes this class makes to scoreSwitch and gameMenuState; what
			// those flags do happens in gui_gamemenu01.
			gui_gamemenu01.scoreSwitch = false;
			(playerCamera.GetComponent(typeof(camera_player01)) as camera_player01).EndLevelSFX();
			(guiCamera.GetComponent(typeof(gui_gamemenu01)) as gui_gamemenu01).FinalScore();
			gui_gamemenu01.gameMenuState = false;
			// StartCoroutine is called on this component, so the fade coroutine belongs to the
			// player character even though it runs the camera's FadeOutWhite. This object must
			// stay active until the clip ends for score01 to load.
			StartCoroutine((playerCamera.GetComponent(typeof(camera_fx01)) as camera_fx01).FadeOutWhite());
			// Retagging the floor keeps a second entry from repeating the end sequence and
			// starting another fade.
			floorTrigger.gameObject.tag = "nullObstacle";
			floorTrigger.gameObject.layer = 12;
		}
	}
	
	public virtual void Main()
	{
	}
}
