/*
 * Spins and drifts vertically while within 30 z-units of the player.
 */
using UnityEngine;

public class spider_tree_rotate : MonoBehaviour {

	public GameObject player;
	private float stepRot;
	private float stepMove;
	public float stepValue;

	void Awake(){
	stepValue = 90f;
	// Random.Range(0,2) returns 0 or 1, so the factor is -1 or 1, giving ±90 degrees per second of
	// spin and ±1 unit per second of drift.
	stepRot = (Random.Range (0, 2) * 2 - 1) * stepValue;
	stepMove = Random.Range (0, 2) * 2 - 1;
	}
	
	void Update () {
		float checkPos = transform.position.z - player.transform.position.z;
		if(Mathf.Abs(checkPos) <= 30){
		transform.Rotate(new Vector3(0,stepRot,0)*Time.deltaTime);
		transform.position= new Vector3(transform.position.x,transform.position.y+stepMove*Time.deltaTime,transform.position.z);}
	}
}
