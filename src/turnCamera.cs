/*
 * When the player first reaches this object's z, opens the door with sound, spawns the next room
 * 161 units ahead, and turns this object 90 degrees around y.
 */
using UnityEngine;
using System.Collections;

public class turnCamera : MonoBehaviour {

	bool hit;
	float yDegree;
	GameObject playerObj;
	Animator leftDoorAnime;
	AudioSource opendoor;
	public GameObject leftDoor;
	public GameObject newRoom;
	
	// Use this for initialization
	void Awake () {
		hit = false;
		yDegree = 0;
		playerObj = GameObject.FindGameObjectWithTag("Player");
		leftDoorAnime = leftDoor.GetComponent<Animator>();
		opendoor = leftDoor.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if( playerObj.transform.position.z >= transform.position.z && !hit){
			hit = true;
			StartCoroutine(startRot());
			leftDoorAnime.SetTrigger("Open");
			opendoor.Play();
			Instantiate(newRoom, 
			            new Vector3(-18,-1,transform.position.z+161),
			            Quaternion.identity);
		}
	}
	IEnumerator startRot(){
		// Turns 90 degrees per second, clamped at 90, about one second in all; x and z rotation
		// are set to zero each step.
		while(yDegree <90){
			yDegree += 90*Time.deltaTime;
			if(yDegree >=90)
				yDegree = 90;
			transform.eulerAngles = new Vector3(0 , yDegree ,0);
			yield return null;
		}
	}
}
