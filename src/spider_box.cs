/*
 * Drives one spider. Its placement sets its physics at Start, Update makes it walk and lunge
 * toward the Player, and trigger contact kills it. A Ball kills it and adds three balls, while a
 * HurtScreen takes damage from it. The hitOnce flag lets only the first qualifying trigger count.
 */
using UnityEngine;

public class spider_box : MonoBehaviour {

	public GameObject[] pieces;
	public GameObject body;
	public GameObject leg;
	public GameObject particleBall;
	public GameObject BallNoNoti;
	public GameObject SpiderString;

	private Animator legAnime;
	private GameObject playerObj;

	private AudioSource spiderDie;
	private HingeJoint hingeToString;
	bool hitOnce;
	private bool walk;
	private bool attack;
	public int pos;
	public int titleSpider = 0;
	// Use this for initialization
	void Awake () {
		hitOnce = false;
		walk = false;
		attack = false;
		legAnime = leg.GetComponent<Animator>();
		playerObj = GameObject.FindGameObjectWithTag("Player");
		// Replaces any inspector value with the object tagged ParticleCreator.
		particleBall = GameObject.FindGameObjectWithTag("ParticleCreator");
		spiderDie = GetComponent<AudioSource>();
		hingeToString = GetComponent<HingeJoint>();
	}
	void Start(){
		// Only pos 3 starts under gravity; other positions stay kinematic until the lunge turns
		// physics on.
		if(pos == 3){
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
		} else {
			rigidbody.isKinematic = true;
			rigidbody.useGravity = false;
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "Ball" && !hitOnce) {
			// A title spider also starts the game, sets the player walking, and drops the strings
			// and its own hinge so it can fall.
			if(titleSpider == 1){
				player.gameStart = true;
				playerObj.GetComponent<player>().StartWalking();
				SpiderString.GetComponent<spiderStrings>().DestroyStrings();
				Destroy(hingeToString);	
			}
			BallNoNoti.SetActive(true);
			player.ballNumber+=3;
			earnBallAnime();
			hitOnce = true;
			dieEffect ();
		}	
		if (other.tag == "HurtScreen" && !hitOnce) {
			other.GetComponent<HurtScreen>().hurtBySpider();
			hitOnce = true;
			dieEffect ();
		}
	}
	void earnBallAnime (){
		particleBall.GetComponent<particleBall>().creatBall = 1;
		particleBall.GetComponent<particleBall>().creatParticleEffct ();
	}
	void dieEffect(){
		spiderDie.Play();
		legAnime.enabled = false;
		Destroy(body);
		leg.GetComponent<spider_leg_walk>().onGrivaty = true;

		// Each hidden piece is shown and blown outward from the spider's position with force 100
		// and radius 2.
		foreach (GameObject piece in pieces) {
						piece.GetComponent<MeshRenderer> ().enabled = true;
						piece.rigidbody.isKinematic = false;
						piece.rigidbody.useGravity = true;
						piece.rigidbody.AddExplosionForce (100f, transform.position, 2f);
				}
		
	}


	// Update is called once per frame
	void Update () {
		float checkPos = transform.position.z - playerObj.transform.position.z;
		// Ten or more units behind the player, the spider does nothing.
		if(checkPos<=-10){
		}else{
		if(pos==0&&player.gameStart&&!player.isPause&&!player.gameEnd){
			if(checkPos<40){
				if(!walk){
				legAnime.SetTrigger("spi_walk");
				walk = true;
				}
				transform.position-=new Vector3(0,0,0.1f);
			}

		}
		if(pos<3){
			Vector3 dist = transform.position - playerObj.transform.position;
			if(dist.magnitude <= 10f && !attack)
			{
				attack = true;
				legAnime.SetTrigger("spi_stand");
				transform.eulerAngles = new Vector3(45,transform.eulerAngles.y,transform.eulerAngles.z);
				// Example: spider at (0,0,108), player at z 100: force is about (x, 2, -8),
				// applied as roughly (200x, 400, -1600) acceleration toward the player.
				Vector3 target = new Vector3(Random.Range(-1f,1f),Random.Range(1.5f,2.5f),playerObj.transform.position.z);
				Vector3 force= target-transform.position;
				rigidbody.isKinematic = false;
				rigidbody.useGravity = true;
				rigidbody.AddForce(force*200, ForceMode.Acceleration);
			}
		}
		}
	}
}
