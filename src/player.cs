/*
 * Central game state for the play room; its static fields (ballNumber, isPause, gameEnd,
 * gameStart, musicVolume, doorButNumer, movespeed) are shared with the buttons, doors and hurt
 * screen. Update steps the on-screen ball count toward ballNumber every other frame, and runs a
 * 1.5 s start-up delay that opens the cover and swings out the four buttons. While playing, Update
 * also fires a ball at the clicked point, at a cost of one ball. CameraWalking moves the player
 * forward in z each frame while the game runs.
 */
using UnityEngine;
using System.Collections;

public class player : MonoBehaviour {
    
    public UnityEngine.UI.Text ballNo;

	public static int ballNumber;
    public static int musicVolume;

    private int currentNumber,numberCount;
    public static bool gameEnd, isPause, gameStart;
    
    public GameObject ball;
    private Animator roboCoverAnime,ballNumAnime,pannelAnime;
    public GameObject pauseBut, quitBut, creditBut, musicVolBut, roboCover, ballNumNoti, pannel, BGM, particleBall, roboCoverGameOver;
    private float startAnime;
    private AudioSource gameOverSound, hatchOpen, GameOverHatch;
    public static int doorButNumer;
    public static int movespeed;

    void Awake()
    {
        startAnime = 1.5f;
        // Static fields outlive scene reloads, so Awake resets the door plan counter and the speed
        // each time the scene loads.
        doorButNumer = 0;
        movespeed = 8;
        roboCoverAnime = roboCover.GetComponent<Animator>();
        ballNumAnime =  ballNumNoti.GetComponent<Animator>();
        pannelAnime = pannel.GetComponent<Animator>();
        gameOverSound = GetComponent<AudioSource>();
        hatchOpen = pannel.GetComponent<AudioSource>();
        GameOverHatch = roboCoverGameOver.GetComponent<AudioSource>();
    }

	void Start () 
	{
		isPause = false;
		gameStart = false;
		// set music volume
        musicVolume = PlayerPrefs.GetInt("MusicVolume", 1);

        // set music
        if(musicVolume == 0)
        {  
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }

        ballNumber = 25;
        currentNumber = ballNumber;
        gameEnd = false;
    }

    void ballNumNotiColor()
    {
        if(ballNumber <= 10)
        {
            ballNo.color = Color.red;
        }
        else
        {
            ballNo.color = new Color(0.16f,0.55f,0.85f,1f);
        }
    }

	void Update()
	{
        // The display moves one step every second frame. Going from 25 to 15 after a barrier hit
        // takes 20 frames shown in black, then turns blue because 15 is above 10.
        if (currentNumber != ballNumber)
        {
            numberCount++;
            if (numberCount >= 2)
            {
                numberCount = 0;
                if (currentNumber < ballNumber)
                {
                    currentNumber++;
                    if (currentNumber >= ballNumber)
                    {
                        currentNumber = ballNumber;
                        ballNumNotiColor();
                    }
                }
                else
                {
                    ballNo.color = Color.black;
                    currentNumber--;
                    if (currentNumber <= ballNumber)
                    {
                        currentNumber = ballNumber;
                        ballNumNotiColor();
                    }
                }
                ballNo.text = currentNumber.ToString();
            }
        }

		//start up animation
		if(startAnime >0)
		{
			startAnime-=Time.deltaTime;
			if(startAnime <= 0.0f)
			{
				roboCoverAnime.SetTrigger("Opened");
				ballNumAnime.SetTrigger("Show");
				hatchOpen.Play();
				pauseBut.GetComponent<Buttons>().ButtonOut();
				quitBut.GetComponent<Buttons>().ButtonOut();
				creditBut.GetComponent<Buttons>().ButtonOut();
				musicVolBut.GetComponent<Buttons>().ButtonOut();

			}

		}

		// mouse clicking
        if (!gameEnd && !isPause)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hitInfo;

                if (Physics.Raycast(ray, out hitInfo))
                {
                    // Balls leave 1.5 below and 1 ahead of the player, aimed at the raycast hit; a
                    // click that hits no collider fires nothing.
                    Vector3 shootOutPos = transform.position - new Vector3(0, 1.5f, -1);
                    GameObject newBall = Instantiate(ball, shootOutPos, Quaternion.identity) as GameObject;
					// game over ball
					ballNumber --;
					if(ballNumber == 0)
					{
						// Running out by shooting schedules the end animation 1.5 s later, and
						// gameEndAnimation plays only if the count is still 0 or less at that
						// time.
						Invoke("gameEndAnimation", 1.5f);
					}
                    Vector3 force = hitInfo.point - shootOutPos;

                    float magnitude = force.magnitude;
                    float maxMagnitude = 20;

                    // Short aims are scaled up to length 20, so a hit 5 units away is multiplied
                    // by 4; longer aims keep their length.
                    if (magnitude < maxMagnitude)
                    {
                        force = force * maxMagnitude / magnitude;
                    }

                    newBall.rigidbody.AddForce(force * 100f, ForceMode.Acceleration);
                }
            }
        }
    }

    public void StartWalking()
    {
        StartCoroutine(CameraWalking());
    }

    public IEnumerator CameraWalking()
    {
        // The loop ends for good once the game is paused or over; resuming has to start a new
        // coroutine, as Buttons.resumeGame does.
        while (gameStart && !gameEnd && !isPause)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + movespeed * Time.deltaTime);
            yield return null;
        }
    }

    public void gameEndAnimation()
    {
        if (ballNumber <= 0)
        {
            BGM.SetActive(false);
            gameOverSound.Play();
            pannelAnime.SetTrigger("GameOver");
            roboCoverAnime.SetTrigger("GameOver");
        }
    }

	public void loseBallAnime()
	{
		particleBall.GetComponent<particleBall>().creatBall = 2;
		particleBall.GetComponent<particleBall>().creatParticleEffct();
	}
}
