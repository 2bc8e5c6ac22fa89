/*
 * Drives the rotating in-game buttons. Each instance acts by buttonType as pause, quit, music
 * toggle or credits, and buttonPos records which of two faces the ToOne/ToTwo animator triggers
 * last showed. player calls ButtonOut after its start-up delay to swing each button to its opening
 * face. A click flips the face and then acts on the new face; on resume the pause button also
 * resets the quit and credit faces. State shared with player goes through its static isPause and
 * musicVolume.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {
	// 0 - Pause
	// 1 - QuitYes
    // 2 - Music
    // 3 - Credit
	public int buttonType;       

    private int buttonPos;
    private Animator rotAnime,pannelAnime, quitButAnime,creditButAnime,ballNumAnime,roboCoverAnime;
    public GameObject pannel, quitBut, creditBut, roboCover, ballNumNoti, hatchOpenObj, BKG;
    private float countDown;
    private AudioSource pressSound;
    private AudioSource hatchOpen;
    private GameObject playerObj;

    void Awake()
    {
        playerObj = GameObject.FindGameObjectWithTag("Player");
        pressSound = GetComponent<AudioSource>();
        countDown = 0;
        rotAnime = GetComponent<Animator>();
        creditButAnime = creditBut.GetComponent<Animator>();
        quitButAnime = quitBut.GetComponent<Animator>();
        roboCoverAnime = roboCover.GetComponent<Animator>();
        // Only the pause button fetches the panel, ball counter and hatch sound, so on other types
        // these references stay null.
        if (buttonType == 0)
        {
            pannelAnime = pannel.GetComponent<Animator>();
            ballNumAnime = ballNumNoti.GetComponent<Animator>();
            hatchOpen = hatchOpenObj.GetComponent<AudioSource>();
        }

        BKG.transform.position = transform.position;
    }

    public void ButtonOut()
    {
        // function for opening buttons
        if (buttonType == 3)
        {
            buttonPos = 2;
            rotAnime.SetTrigger("ToTwo");
        }

        else if (buttonType == 2)
        {
            // The music button opens on face 1 when music is on (volume 1) and on face 2 when
            // muted, so its face matches the saved setting.
            if (player.musicVolume == 1)
            {
                buttonPos = 1;
                rotAnime.SetTrigger("ToOne");
            }
            else
            {
                buttonPos = 2;
                rotAnime.SetTrigger("ToTwo");
            }
        }

        else
        {
            buttonPos = 1;
            rotAnime.SetTrigger("ToOne");
            if (!BKG.activeSelf)
            {
                BKG.SetActive(true);
            }
        }
    }

    void Update()
    {
        // The quit timer counts seconds down, and reaching zero rolls the quit button back to face
        // 1, so a restart needs a second click within 5 s of the first.
        if (countDown > 0)
        {
            countDown -= Time.deltaTime;
            if (countDown < 0)
            {
                countDown = 0;
                if (buttonType == 1)
                {
                    // after delay, roll back
                    rollBackToOne();
                }
            }
        }
    }

    // rotate back function

    public void rollBackToOne()
    {
        rotAnime.SetTrigger("ToOne");
        buttonPos = 1;
        if (buttonType == 0)
        {
            if (!BKG.activeSelf)
            {
                BKG.SetActive(true);
            }
        }
    }

    public void rollBackToTwo()
    {
        rotAnime.SetTrigger("ToTwo");
        buttonPos = 2;
    }
    
    // function for resuming gameplay
    void resumeGame()
    {
        // The pause flag is cleared before the walk starts, because CameraWalking stops as soon as
        // isPause is true.
        player.isPause = false;
        StartCoroutine(playerObj.GetComponent<player>().CameraWalking());
    }

    void OnMouseDown()
    {
		// sound effect
		pressSound.Play();

        // mark and do rotate animation
		if(buttonPos == 1)
		{
			// The face is flipped before acting, so the type handlers below see the new face: for
			// pause, face 2 means paused.
			rotAnime.SetTrigger("ToTwo");
			buttonPos = 2;
		}
		else
		{
			rotAnime.SetTrigger("ToOne");
            buttonPos = 1;
        }

        // 0 - Pause
        if(buttonType == 0)
        {
            // pannel go, ballcounter go and coverpanel close
            if (buttonPos == 2)
			{
				hatchOpen.Play();
				player.isPause = true;
				pannelAnime.SetTrigger("Up");
				ballNumAnime.SetTrigger("Hide");
				roboCoverAnime.SetTrigger("Pause");
               // While paused the background moves 15 units back along z; resuming puts it back at
               // the button.
               BKG.transform.position = transform.position-new Vector3(0,0,15);
            }
			if(buttonPos == 1)
			{
				hatchOpen.Play();
				Invoke("resumeGame",0.2f);
				pannelAnime.SetTrigger("Down");
				ballNumAnime.SetTrigger("Show");
				roboCoverAnime.SetTrigger("Resume");
                BKG.transform.position = transform.position;

                Buttons quitButton = quitBut.GetComponent<Buttons>();
                // On resume, quit returns to face 1 and credit to face 2, the faces ButtonOut
                // gives them.
                if (quitButton.buttonPos != 1)
                {
                    quitButton.rollBackToOne();
                }
                Buttons creditButton = creditBut.GetComponent<Buttons>();
                if (creditButton.buttonPos != 2)
                {
                    creditButton.rollBackToTwo();
                }
            }
		}

        // 1 - Quit
        if (buttonType == 1)
        {
            if (buttonPos == 1)
            {
                Application.LoadLevel("rm_PlayRoom"); // restart
            }
            if (buttonPos == 2)
            {
                countDown = 5;
            }
        }
        
        // 2 - Sound
        if (buttonType == 2)
        {
            // Toggles between 0 and 1; pausing AudioListener mutes all audio, and the saved value
            // is restored by player.Start on the next load.
            player.musicVolume = 1-player.musicVolume;
           
            // set music
            if(player.musicVolume == 0)
            {  
                AudioListener.pause = true;
            }
            else
            {
                AudioListener.pause = false;
            }
            
            // save music
            PlayerPrefs.SetInt("MusicVolume", player.musicVolume);
        }

        // 3 - Credit
        if (buttonType == 3)
        {
            Debug.Log(buttonPos);
            if (buttonPos == 1)
            {
                roboCoverAnime.SetTrigger("Credit");
            }
            if (buttonPos == 2)
            {
                roboCoverAnime.SetTrigger("Return");
            }
        }
	} // OnMouseDown()

} // END of the Script!
