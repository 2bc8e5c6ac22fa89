/*
 * On click, plays the button sound, then reloads the play room scene 0.3 s later.
 */
using UnityEngine;

public class gameOverBut : MonoBehaviour {

    private AudioSource buttonSound;

    void Awake()
    {
        buttonSound = GetComponent<AudioSource>();
    }

    void OnMouseDown()
    {
        buttonSound.Play();
        Invoke("restartGame", 0.3f);
    }

    void restartGame()
    {
        // restart!
        Application.LoadLevel("rm_PlayRoom");
    }
}
