/*
 * On Start, fires the spider_walk trigger on both the leg and body Animators so both begin walking
 * together.
 */
using UnityEngine;

public class spider_red : MonoBehaviour {

	public GameObject leg;
	public GameObject body;
	private Animator legAnime;
	private Animator bodyAnime;

	// Use this for initialization
	void Start () {
		legAnime = leg.GetComponent<Animator>();
		bodyAnime = body.GetComponent<Animator>();

		legAnime.SetTrigger("spider_walk");
		bodyAnime.SetTrigger("spider_walk");
	}
}
