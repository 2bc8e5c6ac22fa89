/*
 * Moves a title object downward on request and removes it once it lies 20 units behind the tagged
 * Player in z.
 */
using System.Collections;
using UnityEngine;

public class TitleDestroy : MonoBehaviour {
	
	private GameObject playerObj;
	
	// Use this for initialization
	void Awake () {
		playerObj = GameObject.FindGameObjectWithTag("Player");
	}

	public void moveUp ()
	{
		StartCoroutine (moveUpC ());
	}
	
	/// <summary>
	/// Lowers y by one unit per second with no end condition, so only Destroy stops it.
	/// </summary>
	IEnumerator moveUpC () {
		while(true) {
			transform.position -= new Vector3 (0, 1 * Time.deltaTime, 0);
			yield return null;
		}
	}
	
	// Update is called once per frame
	void Update () {
		float checkPos = transform.position.z - playerObj.transform.position.z;
		if(checkPos <= -20){
			Destroy(gameObject);
		}
	}
}
