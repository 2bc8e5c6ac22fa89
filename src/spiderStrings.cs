/*
 * Detaches the listed strings by removing each one's HingeJoint component.
 */
using UnityEngine;

public class spiderStrings : MonoBehaviour {

	public GameObject[] strings;

	public void DestroyStrings(){
	 foreach(GameObject str in strings){
			Destroy(str.GetComponent<HingeJoint>());
		}
	}
}
