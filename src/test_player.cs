/*
 * Player controller holding the static ball count. Clicks throw balls, each collision with Barrier
 * or RunningS costs five balls, and reaching zero ends the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class test_player : MonoBehaviour {
	
	public Text gameOver,ballNo,plusScore,minusScore;
	public static int ballNumber,musicVolume;
	private bool gameEnd;
	public GameObject ball,pScore,mScore;

	// Use this for initialization

		

	void Start () {
		musicVolume = 1;
		pScore.SetActive (false);
		mScore.SetActive (false);
		ballNumber = 200;
		gameEnd = false;
		ballNo.text = "Ball:  "+ballNumber;
	}

	void Update () {
		if(transform.position.z<442&&!gameEnd){
		}
		//mouse input
		if(Input.GetMouseButtonDown(0)&&!gameEnd)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo;
			// A ball is thrown only when the click ray hits a collider.
			if(Physics.Raycast(ray, out hitInfo))
			{
				GameObject newBall = Instantiate(ball, new Vector3(transform.position.x, transform.position.y, transform.position.z+2), Quaternion.identity) as GameObject;
				Vector3 force = hitInfo.point - transform.position;
				Debug.Log(force);
				float magnitude = force.magnitude;
				float limit = 20;

				// Short aims are stretched to length 20: magnitude 5 gives force*20/5, four times
				// longer, while longer aims keep their length.
				if(magnitude < limit)
				{
					force = force*limit/magnitude;
					Debug.Log(magnitude);
				}
				newBall.rigidbody.AddForce(force*100,ForceMode.Acceleration);
			}
			
		}
	//end mouse input

	}

	void OnCollisionEnter(Collision collision){
		// Removing the barrier's collider stops it charging again.
		if (collision.collider.tag == "Barrier"&&!gameEnd) {
			ballNumber-=5;
			updateScore();
			mScore.SetActive (true);
			Destroy(collision.collider);
		}
		if (collision.collider.tag == "RunningS"&&!gameEnd) {
			ballNumber-=5;
			updateScore();
			mScore.SetActive (true);
		}
		// Checked after any collision, so the game also ends if the count is already at or below
		// zero.
		if (ballNumber <= 0) {
			ballNo.text = "No More Balls";
			gameEnd = true;
			gameOver.text = "Game Over";
		}
	}
	public void updateScore(){
		ballNo.text = "Ball:  "+ballNumber;
	}

}
