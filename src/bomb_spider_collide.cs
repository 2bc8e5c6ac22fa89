/*
 * On hitting anything tagged Barrier, destroys the linked barrier object and then itself.
 */
using UnityEngine;

public class bomb_spider_collide : MonoBehaviour {
    public GameObject barrier;

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Barrier")
        {
            Destroy(barrier);
            Destroy(gameObject);
        }
    }
}
