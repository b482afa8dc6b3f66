/*
 * When something tagged "player" hits it, the obstacle becomes physics-driven, plays its default
 * animation, and destroys itself once that clip's length has passed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class obstacles_fracture01 : MonoBehaviour
{
	public virtual IEnumerator  OnCollisionEnter ( Collision playerCollision  ){
		if(playerCollision.gameObject.tag == "player"){
			rigidbody.isKinematic = false;
			animation.Play();
			yield return new WaitForSeconds(animation.clip.length);
			Destroy(gameObject);
		}
	}
}
