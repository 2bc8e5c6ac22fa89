/*
 * Swings the object back and forth about z at 15° per second, starting in a random direction, and
 * reverses whenever the summed angle reaches ±20°; Awake overwrites stepValue with 15.
 */
using UnityEngine;

public class bomb_sipder_rotate : MonoBehaviour {

    private float
        leftLimit,
        rightLimit,
        stepRot,
        currentRot;
    public float stepValue;

    void Awake()
    {
        currentRot = 0;
        stepValue = 15;
        stepRot = (Random.Range(0, 2) * 2 - 1) * stepValue;
        leftLimit = -20;
        rightLimit = 20;
    }

    void Update()
    {
        transform.Rotate(new Vector3(0, 0, stepRot) * Time.deltaTime);
        currentRot += stepRot * Time.deltaTime;

        if (currentRot <= leftLimit || currentRot >= rightLimit)
        {
            stepRot = stepRot * (-1);
        }
    }
}
