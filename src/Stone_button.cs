/*
 * A floor button pressed by the first ball that hits it: it plays its sound and press animation
 * once, and its door's count of remaining buttons drops by one.
 */
using UnityEngine;

public class Stone_button : MonoBehaviour {
    public GameObject door;
    private Animator PressDown;
    private AudioSource Pressed;

    private bool done;

    void Awake()
    {
        Pressed = GetComponent<AudioSource>();
        PressDown = GetComponent<Animator>();
        done = false;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Ball" && !done)
        {
            
            done = true;
            Pressed.Play();
            PressDown.SetTrigger("Down");
            door.GetComponent<Door>().CheckButNum();
        }
    }

   
}
