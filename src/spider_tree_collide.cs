/*
 * A Ball hit adds three to the shared ball count, shows the score text, refreshes the label and
 * removes this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class spider_tree_collide : MonoBehaviour {

	public GameObject player;
	public GameObject score_Text;


	void OnCollisionEnter(Collision collision){

		if(collision.collider.tag == "Ball"){
			test_player.ballNumber +=3;
			score_Text.SetActive(true);
			player.GetComponent<test_player>().updateScore();
			Destroy(gameObject);
		}
	}
}
