/*
 * Handles damage to the player. A barrier collision, or a call from spider or door code, removes
 * balls from the shared player.ballNumber, plays a hit sound, flashes the screen red and fades it,
 * and throws the lost balls out as physics objects, one per frame. After each hit it checks for
 * game over and schedules player's end animation 1.5 s later.
 */
using UnityEngine;
using System.Collections;

public class HurtScreen : MonoBehaviour
{
    public Light hurtLight;
    public GameObject playerObj;
    public GameObject Ball;
    private AudioSource hitScreen;
    private int shootBallNum;
    private player playerClass;
    /// <summary>
    /// Balls lost per hit: 5 for a spider, 10 for a barrier or a door.
    /// </summary>
    private int spiderHurt, barrierHurt, doorHurt;
    private float lightIntensity;

    void Awake()
    {
        playerObj = GameObject.FindGameObjectWithTag("Player");
        playerClass = playerObj.GetComponent<player>();
        hitScreen = GetComponent<AudioSource>();
        lightIntensity = hurtLight.intensity;
        spiderHurt = 5;
        barrierHurt = 10;
        shootBallNum = 0;
        doorHurt = 10;
    }

    /// <summary>
    /// Alpha drops 0.75 per second, so the 0.75 flash fades in about 1 s; the light, back at its
    /// scene intensity, dims at the same rate.
    /// </summary>
    IEnumerator changeTransparent()
    {
        hurtLight.intensity = lightIntensity;
        // A new hit resets the color and starts another loop while earlier ones may still run;
        // each loop subtracts its own step every frame.
        while (renderer.material.color.a > 0)
        {
            renderer.material.color -= new Color(0f, 0f, 0f, 0.75f * Time.deltaTime);
            hurtLight.intensity -= 0.75f * Time.deltaTime;
            yield return null;
        }
    }

    IEnumerator shootBalls()
    {
        // shootBallNum builds up across hits, and every running loop draws from the same count,
        // one ball per frame.
        while (shootBallNum > 0)
        {
            shootBallNum--;
            // Spawns 1.5 below and 5 ahead in z, with an integer x offset from −5 to 4, since
            // integer Random.Range excludes its maximum.
            Vector3 shootOutPos = transform.position - new Vector3(Random.Range(-5, 5), 1.5f, -5);
            GameObject newBall = Instantiate(Ball, shootOutPos, Quaternion.identity) as GameObject;
            Vector3 force = new Vector3(Random.Range(-5, 5), 0, 20);
            newBall.rigidbody.AddForce(force * 100f, ForceMode.Acceleration);
            yield return null;

        }
    }
    
    void OnCollisionEnter(Collision collision)
    {
        // Barrier hits are ignored once the game has ended or while it is paused.
        if (!player.gameEnd && !player.isPause)
        {
            if (collision.collider.tag == "Barrier")
            {
                // lose balls
                player.ballNumber -= barrierHurt;

                // change ball number
                playerClass.loseBallAnime();
                shootBallNum += barrierHurt;

                hitScreen.Play();
                renderer.material.color = new Color(1.0f, 0.1f, 0.1f, 0.75f);
                StartCoroutine(changeTransparent());
                StartCoroutine(shootBalls());
                gameOverCheck();
            }
        }
    }
    
    public void hurtBySpider()
    {
        hitScreen.Play();
        renderer.material.color = new Color(1.0f, 0.1f, 0.1f, 0.75f);
        player.ballNumber -= spiderHurt;
        playerClass.loseBallAnime();
        shootBallNum += spiderHurt;
        StartCoroutine(changeTransparent());
        StartCoroutine(shootBalls());

        gameOverCheck();
    }

    public void hurtByDoor()
    {
        hitScreen.Play();
        renderer.material.color = new Color(1.0f, 0.1f, 0.1f, 0.75f);
        player.ballNumber -= doorHurt;
        playerClass.loseBallAnime();
        shootBallNum += doorHurt;
        StartCoroutine(changeTransparent());
        StartCoroutine(shootBalls());
        gameOverCheck();
    }

    void gameOverCheck()
    {
        // game over animation
        if (player.ballNumber <= 0)
        {
            // Negative totals are clamped to zero: 7 balls minus a 10-ball door hit gives 0.
            player.ballNumber = 0;
            player.gameEnd = true;

            // gameover animation
            Invoke("gameEndAnimation", 1.5f);
        }
    }

    void gameEndAnimation()
    {
        playerClass.gameEndAnimation();
    }
}
