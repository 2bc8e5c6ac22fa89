using UnityEngine;

public class destroyRoom : MonoBehaviour {

	GameObject playerObj;
	public GameObject deletRoom;
	public GameObject spiderTest;
	bool hit;
	
	// Use this for initialization
	void Awake () {
		hit = false;
		playerObj = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Fires once, when the player is 15 units past this marker: it spawns spiderTest on the
		// centre line here and removes the old room.
		if(playerObj.transform.position.z>=transform.position.z+15&&!hit){
			hit = true;
			Instantiate(spiderTest, new Vector3(0,0,transform.position.z), Quaternion.identity);
			Destroy(deletRoom);
		}
	}
}
