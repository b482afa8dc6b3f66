/*
 * Plays two fade animations and waits out each clip's length: the black fade starts from Start and
 * its object is then destroyed, while the white fade, started by the player character on reaching
 * the floor, ends by loading score01.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class camera_fx01 : MonoBehaviour
{
	public GameObject fadeInBlack;
	public GameObject fadeOutWhite;
	
	public virtual void Start()
	{
		StartCoroutine(FadeInBlack());
	}
	
	public virtual System.Collections.IEnumerator FadeInBlack()
	{
		fadeInBlack.animation.Play();
		yield return new WaitForSeconds(fadeInBlack.animation.clip.length);
		Destroy(fadeInBlack);
	}
	
	public virtual System.Collections.IEnumerator FadeOutWhite()
	{
		fadeOutWhite.animation.Play();
		// The score screen opens once the fade has finished.
		yield return new WaitForSeconds(fadeOutWhite.animation.clip.length);
		Application.LoadLevel("score01");
	}
	
	public virtual void Main()
	{
	}
}
