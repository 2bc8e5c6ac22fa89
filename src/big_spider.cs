/*
 * Once the camera object reaches z 440, moves this spider 2 units per frame down z while it is
 * beyond 459, then snaps it to exactly 459; can records that the snap has happened.
 */
using UnityEngine;

public class big_spider : MonoBehaviour {
    private int can;
    public GameObject camera;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (camera.transform.position.z >= 440)
        {
            if (transform.position.z > 459)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 2);
            }
            else if (can == 0)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 459);
                can = 1;
            }
        }
	}
}
