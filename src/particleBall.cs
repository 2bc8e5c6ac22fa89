/*
 * Keeps at most one gain and one lose effect alive. A request for one kind destroys a live effect
 * of the other kind instead of spawning; otherwise it spawns only if none of that kind exists.
 * Callers set creatBall first, and it is reset to 0.
 */
using UnityEngine;

public class particleBall : MonoBehaviour {

	public GameObject earnBall;
	public GameObject loseBall;
	
	public GameObject newE;
	public GameObject newL;
	
	public int creatBall;// 0-none 1-gain 2-lose


	void Start () {
		newE = null;
		newL = null;
		creatBall = 0; 
	}

    public void creatParticleEffct()
    {
		if(creatBall == 1)
		{
			creatBall = 0;
			if (newL != null)
			{
				Destroy(newL);
				newL = null;
			}
			else if (newE == null)
			{
				newE = Instantiate(earnBall, transform.position, Quaternion.identity) as GameObject;
			}
		}
			

	
		if(creatBall == 2)
		{
			creatBall = 0;
			if (newE != null)
			{
				Destroy(newE);
				newE = null;
			}
			else if (newL == null)
			{
				newL = Instantiate(loseBall, transform.position, Quaternion.identity) as GameObject;
			}
		}
	}
}
