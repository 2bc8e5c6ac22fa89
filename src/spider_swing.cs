using UnityEngine;

/// <summary>
/// This script has no behaviour yet.
/// </summary>
public class spider_swing : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
