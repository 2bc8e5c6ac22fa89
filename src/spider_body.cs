/*
 * Component with empty Start and Update; it adds no behaviour.
 */
using UnityEngine;

public class spider_body :MonoBehaviour {

	void Start()
	{
	}

	void Update()
	{
	}
}
