/*
 * Destroys a particle effect after countDown seconds, first clearing the matching newE or newL
 * slot on the ParticleCreator's particleBall so that effect can be spawned again.
 */
using UnityEngine;

public class kill_particles : MonoBehaviour {
    public float countDown;
    public int particleType;

    private GameObject ParticleCreator;

    void Awake()
    {
        ParticleCreator = GameObject.FindGameObjectWithTag("ParticleCreator");
    }

	//1 - gain
	//-1 - lose

	void Update () {
        countDown -= Time.deltaTime;
        if (countDown <= 0)
        {
			if(particleType == 1)
			{
				ParticleCreator.GetComponent<particleBall>().newE = null;
			}
			else
			{
				ParticleCreator.GetComponent<particleBall>().newL = null;
			}

            Destroy(gameObject);
        }
	}
}
