using UnityEngine;

/// <summary>
/// Hides the score text after countdown frames, then resets countdown to 30 for the next time it is
/// shown.
/// </summary>
public class scoreText : MonoBehaviour {
    public int countdown;

    void Update()
    {
        if (countdown > 0)
        {
            countdown--;
            if (countdown <= 0)
            {
                countdown = 30;
                gameObject.SetActive(false);
            }
        }
    }
}
