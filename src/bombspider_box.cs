/*
 * A box spinning at 45° per second about x. A ball hit hides Line, adds 3 to
 * test_player.ballNumber, shows the score text and frees the spider to fall under gravity, then
 * destroys the box.
 */
using UnityEngine;

public class bombspider_box : MonoBehaviour {
    public GameObject rotbox, Line, spider, player, score_Text;

    void Update()
    {
        transform.Rotate(new Vector3(45, 0, 0) * Time.deltaTime);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Ball")
        {
            Line.SetActive(false);
            test_player.ballNumber += 3;
            score_Text.SetActive(true);
            player.GetComponent<test_player>().updateScore();

            // set spider free
            spider.transform.parent = null;
            spider.rigidbody.isKinematic = false;
            spider.rigidbody.useGravity = true;
            
            // destroy me
            Destroy(gameObject);
        }
    }
}
