/*
 * Logs "touched" when the mouse pointer enters this object's collider.
 */
using UnityEngine;

public class test : MonoBehaviour {

	void OnMouseEnter () {
		print("touched");
	
	}
}
