/*
 * Shows a short-lived notification beside a spider box. At start it picks which text object to
 * enable and how to turn itself from the box's pos value and from which side of x = 0 the box
 * sits, then triggers a blink. After 1.5 s its light and scale shrink each frame, and it
 * deactivates at 2.5 s or once its scale reaches zero.
 */
using UnityEngine;

public class BallNo_noti : MonoBehaviour
{
    public GameObject parent;
    public GameObject[] textPos;

    private Animator animator;
    private float countDown;
    private Light pointlight;
    private spider_box spiderBox;

    void Awake()
    {
        animator = GetComponent<Animator>();
        pointlight = GetComponent<Light>();
        countDown = 0;
        // Awake caches the parent's spider_box so that Start, which runs later, can read its pos;
        // parent has to be assigned in the scene.
        spiderBox = parent.GetComponent<spider_box>();
    }

    void Start()
    {
        // check text's position
        if (spiderBox.pos == 0)
        {
            if (parent.transform.position.x >= 0)
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
                textPos[1].SetActive(true);
            }
            else
            {
                textPos[0].SetActive(true);
            }
        }
        if (spiderBox.pos == 1)
        {
            textPos[2].SetActive(true);
            transform.eulerAngles = new Vector3(0, 180, 90);
        }
        if (spiderBox.pos == 2)
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
            textPos[3].SetActive(true);
        }
        if (spiderBox.pos == 3)
        {
            if (parent.transform.position.x >= 0)
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
                textPos[3].SetActive(true);
            }
            else
            {
                textPos[2].SetActive(true);
                transform.eulerAngles = new Vector3(0, 180, 90);
            }
        }
        animator.SetTrigger("Blink");
    }

    void Update()
    {
        // light fading
        countDown += Time.deltaTime;
        if (countDown >= 1.5f)
        {
            pointlight.intensity -= 0.2f;
            // Scale drops by a fixed 0.00075 per frame, not per second, so how fast it shrinks
            // depends on frame rate.
            transform.localScale = new Vector3(transform.localScale.x - 0.00075f, transform.localScale.y - 0.00075f, transform.localScale.z);
        }
        if (countDown >= 2.5f || (transform.localScale.x <= 0 || transform.localScale.y <= 0))
        {
            gameObject.SetActive(false);
       }
    }
}
