/*
 * Sets up a door whose stone buttons must all be hit before it opens. Unless ButtonPlan is preset
 * to 6, Start takes the plan from the shared static player.doorButNumer, so successive doors get
 * more buttons up to plan 5, and each door also raises player.movespeed, up to 15. Each
 * Stone_button hit calls CheckButNum, and the door opens when the count reaches zero. If the
 * player reaches the door while buttons remain, HurtScreen is told once to apply door damage.
 */
using UnityEngine;

public class Door : MonoBehaviour {
    public GameObject[] Buttons;
    public int ButtonPlan;
   
    /// <summary>
    /// Buttons still to hit, set from the plan (plan 0 gives 1, plan 5 gives 5) and counted down by
    /// CheckButNum.
    /// </summary>
    private int buttonNum ;
	private bool hitOnce;
	
   	private Animator OpenDoor;
	private AudioSource openAudio;
    public GameObject playerObj;
    public GameObject HurtScreen;

    void Awake()
    {
        OpenDoor = GetComponent<Animator>();
        openAudio = GetComponent<AudioSource>();
        playerObj = GameObject.FindGameObjectWithTag("Player");
        HurtScreen = GameObject.FindGameObjectWithTag("HurtScreen");
        
            hitOnce = false;
    }

    void Start()
    {
        if (ButtonPlan != 6)
        {
            ButtonPlan = player.doorButNumer;
            if (player.doorButNumer < 5)
            {
                player.doorButNumer++;
            }
            if (player.movespeed <= 14)
            {
                player.movespeed++;
            }
            Debug.Log("plan: " + ButtonPlan);
            Debug.Log("butnumber: " + player.doorButNumer);

        }
        if (ButtonPlan == 0)
        {
            buttonNum = 1;
            Buttons[0].SetActive(true);
        }
        if (ButtonPlan == 1)
        {
            buttonNum = 2;
            Buttons[0].SetActive(true);
            Buttons[1].SetActive(true);
        }
        if (ButtonPlan == 2)
        {
            buttonNum = 2;
            Buttons[2].SetActive(true);
            Buttons[3].SetActive(true);
        }
        if (ButtonPlan == 3)
        {
            buttonNum = 3;
            Buttons[0].SetActive(true);
            Buttons[2].SetActive(true);
            Buttons[3].SetActive(true);
        }
        if (ButtonPlan == 4)
        {
            buttonNum = 4;
            Buttons[2].SetActive(true);
            Buttons[3].SetActive(true);
            Buttons[4].SetActive(true);
            Buttons[5].SetActive(true);
        }
        if (ButtonPlan == 5)
        {
            buttonNum = 5;
            Buttons[0].SetActive(true);
            Buttons[2].SetActive(true);
            Buttons[3].SetActive(true);
            Buttons[4].SetActive(true);
            Buttons[5].SetActive(true);
        }
    }

	public void CheckButNum()
	{
		buttonNum--;
		if(buttonNum <= 0)
		{
			OpenDoor.SetTrigger("Open");
			openAudio.Play();
		}
	}

    void Update()
    {
		
		// The player at or past the door's z while buttons remain counts as a crash; hitOnce
		// limits it to a single hurt.
		if(transform.position.z <= playerObj.transform.position.z)
		{
			if(!hitOnce && buttonNum > 0 && ButtonPlan < 6)
			{
				HurtScreen.GetComponent<HurtScreen>().hurtByDoor();
				hitOnce = true;
			}
		}
    }
}
