using UnityEngine;

public class spider_leg_walk : MonoBehaviour {

	public GameObject[] legs;
	public bool onGrivaty;

	// Use this for initialization
	void Awake () {
	onGrivaty = false;
	}

	// Update is called once per frame
	void Update () {
		// The flag is cleared straight away so the legs are released only once per request.
		if (onGrivaty) {
			onGrivaty=false;
				foreach(GameObject leg in legs){
					leg.GetComponent<BoxCollider>().enabled = true;
					leg.GetComponent<Rigidbody>().isKinematic = false;
					leg.GetComponent<Rigidbody>().useGravity = true;
				}
		}
	}
}
