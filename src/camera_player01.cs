/*
 * Keeps the camera on the player with a damped height, plays the music track and randomly picked
 * impact sounds on this object's AudioSource, and runs a shake animation on another object. Start
 * applies the stored volume setting before the music begins, and the player character's collision
 * handlers call the shake and sound methods.
 */
using UnityEngine;

[System.Serializable]
public class camera_player01 : MonoBehaviour
{
	public Transform player;
	public int height = 2;
	public int heightDamping = 4;
	public GameObject playerCamera;
	public AudioClip[] bodyImpact;
	public AudioClip[] heavyImpact;
	public AudioClip[] rockImpact;
	public AudioClip[] glassImpact;
	public AudioClip[] wiresImpact;
	public AudioClip endLevelImpact;
	public AudioClip musicTrack;
	private AudioClip sfxToPlay;
	private int audioVolume;
	
	public virtual void Start()
	{
		// A stored 0, which is also what a missing key reads as, gives full volume and 1 mutes;
		// any other value leaves the listener volume as it was.
		audioVolume = PlayerPrefs.GetInt("Audio Volume");
		if (audioVolume == 0)
		{
			AudioListener.volume = 1;
		}
		if (audioVolume == 1)
		{
			AudioListener.volume = 0;
		}
		PlayMusic();
	}
	
	public virtual void FixedUpdate()
	{
		if (!(Time.timeScale <= 0))
		{
			float playerHeight = player.position.y + height;
			float yPos = this.transform.position.y;
			// Lerp factor is heightDamping times the step time. With a step of 0.02 seconds and
			// damping 4 the camera closes 8% of the height gap per step, so it trails a fast fall.
			yPos = Mathf.Lerp(yPos, playerHeight, heightDamping * Time.deltaTime);
			// X and z copy the player exactly; only the height is smoothed, and then the camera
			// turns to face the player.
			this.transform.position = player.position;
			Vector3 tempVect = this.transform.position;
			tempVect.y = yPos;
			this.transform.position = tempVect;
			this.transform.LookAt(player);
		}
	}
	
	public virtual void CameraShake()
	{
		// A shake that is already playing is left to finish rather than restarted.
		if (playerCamera.animation.isPlaying)
		{
			return;
		}
		playerCamera.animation.Play();
	}
	
	public virtual void PlayMusic()
	{
		this.audio.clip = musicTrack;
		this.audio.Play();
	}
	
	public virtual void BodyImpactSFX()
	{
		// The int overload of Random.Range excludes its upper bound, so every index can come up;
		// an empty array fails at the lookup.
		sfxToPlay = bodyImpact[Random.Range(0, bodyImpact.Length)];
		this.audio.PlayOneShot(sfxToPlay);
	}
	
	public virtual void HeavyImpactSFX()
	{
		sfxToPlay = heavyImpact[Random.Range(0, heavyImpact.Length)];
		this.audio.PlayOneShot(sfxToPlay);
	}
	
	public virtual void RockImpactSFX()
	{
		sfxToPlay = rockImpact[Random.Range(0, rockImpact.Length)];
		this.audio.PlayOneShot(sfxToPlay);
	}
	
	public virtual void GlassImpactSFX()
	{
		sfxToPlay = glassImpact[Random.Range(0, glassImpact.Length)];
		this.audio.PlayOneShot(sfxToPlay);
	}
	
	public virtual void WiresImpactSFX()
	{
		sfxToPlay = wiresImpact[Random.Range(0, wiresImpact.Length)];
		this.audio.PlayOneShot(sfxToPlay);
	}
	
	public virtual void EndLevelSFX()
	{
		sfxToPlay = endLevelImpact;
		this.audio.PlayOneShot(sfxToPlay);
	}
	
	public virtual void Main()
	{
	}
}
