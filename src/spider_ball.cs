using UnityEngine;

public class spider_ball : MonoBehaviour {
    private GameObject playerObj;
    private MeshRenderer meshrenderer;
    private AudioSource hitSth;

    void Awake()
    {
        playerObj = GameObject.FindGameObjectWithTag("Player");
        meshrenderer = GetComponent<MeshRenderer>();
        hitSth = GetComponent<AudioSource>();
    }

    void Update()
    {
        // Removed once it falls more than 5 units behind the player.
        if (transform.position.z < playerObj.transform.position.z - 5)
        {
            Destroy(gameObject);
        }
    }
    
    void OnCollisionEnter(Collision collision)
    {
        // Every collision plays the hit sound; only the player or an inviWall destroys it, once
        // the sound has played.
        hitSth.Play();
        if (collision.collider.tag == "Player" || collision.collider.tag == "inviWall")
        {
            Destroy(gameObject, hitSth.clip.length);
        }
    }
}
