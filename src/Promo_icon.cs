using UnityEngine;

/// <summary>
/// Spins about y by 1 − 2·studio_index degrees per frame (+1 for index 0, −1 for index 1) and opens
/// one of two promo web pages when clicked.
/// </summary>
public class Promo_icon : MonoBehaviour {

    public int studio_index;

    private float rotAngleStep;
    private float positionStep;

	void Start () {
        rotAngleStep = 1 - studio_index * 2;
	}
	
	void Update () {
        transform.eulerAngles += new Vector3(0, rotAngleStep, 0);
	}

    void OnMouseDown()
    {
        if (studio_index == 0)
        { 
            Application.OpenURL("http://promo-first.example");
        }
        else
        {
            Application.OpenURL("http://promo-second.example/");
        }
    }
}
