/*
 * A spider that leaps at the player once it is within 5 units ahead in z, with an impulse 3.5
 * times its offset to the player. A ball hit adds 3 balls through test_player and destroys it;
 * touching the player destroys it 15 frames later.
 */
using UnityEngine;

public class running_spider : MonoBehaviour {
    private bool jumped;
    public GameObject player, score_Text;
    
    private int disappear;
    private float stepRot, stepMove;
    public float stepValue;

	void Awake()
    {
        jumped = false;

        stepValue = 200;

        // Random.Range(0, 2) gives 0 or 1, so times 2 minus 1 picks −1 or 1.
        stepRot = (Random.Range(0, 2) * 2 - 1) * stepValue;
        stepMove = (Random.Range(0, 2) * 2 - 1);
    }

    void Update()
    {
        float distance = this.transform.position.z - player.transform.position.z;
        if (distance <= 5 && !jumped)
        {
            jumped = true;
            rigidbody.AddForce((player.transform.position - transform.position) * 3.5f, ForceMode.Impulse);
        }

        if (disappear > 0)
        {
            disappear--;
            if (disappear <= 0)
            {
                Destroy(gameObject);
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Ball")
        {
            test_player.ballNumber += 3;
            score_Text.SetActive(true);
			player.GetComponent<test_player>().updateScore();
            Destroy(gameObject);
        }
        if (collision.collider.tag == "Player")
        {
            disappear = 15;
        }
    }
}
