/*
 * At start, places one randomly chosen section prefab at this object's position, turned by one of
 * four right-angle yaws.
 */
using UnityEngine;

[System.Serializable]
public class shaft_spawner01 : MonoBehaviour
{
	public GameObject[] prefabSections;
	public UnityScript.Lang.Array prefabRotation = new UnityScript.Lang.Array(new object[]{
		Quaternion.Euler(0, 0, 0),
		Quaternion.Euler(0, 90, 0),
		Quaternion.Euler(0, 180, 0),
		Quaternion.Euler(0, 270, 0)
	});

	public virtual void Start (){
		Spawn();
	}
	public virtual void  Spawn (){
		// Integer Random.Range excludes the maximum, so every index can be picked. prefabSections
		// must have at least one entry.
		GameObject pickSection = prefabSections[Random.Range(0, prefabSections.Length)];
		object pickRotation = prefabRotation[Random.Range(0, prefabRotation.length)];
		Instantiate(pickSection, transform.position, (Quaternion) pickRotation);
	}
}
