/*
 * A box that, when hit by a ball, lowers the linked Leg's boxNo by one if a Leg is set, then
 * destroys itself.
 */
using UnityEngine;

public class rotate_box : MonoBehaviour {
    public GameObject Leg;	

	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Ball")
        {
            if (Leg != null)
            {
                Leg.GetComponent<spider_leg>().boxNo -= 1;
            }
            Debug.Log("collision entered!");
            Destroy(gameObject);
        }
    }    
}
