using UnityEngine;

public class spider_leg : MonoBehaviour {

	private Animator LegAnim;
	private bool legIn;
	public GameObject player;
	public int boxNo;
	// Use this for initialization
	void Awake () {
	LegAnim = GetComponent<Animator>();
	legIn = false;
	// Overrides whatever value is set in the Inspector, so this always starts at 3.
	boxNo = 3;
	}
	
	// Update is called once per frame
	void Update () {
		if(!legIn){
		float checkPos = transform.position.z - player.transform.position.z;
			// Triggers LegIn once, when the leg comes within 15 units ahead of the player.
			if(checkPos<=15){
			legIn = true;
			LegAnim.SetTrigger("LegIn");
			}
		}
		// rotate_box lowers boxNo on each hit; at 0 the leg goes out.
		if (boxNo <= 0 ) {
			LegAnim.SetTrigger("LegOut");
		}
	}
}
