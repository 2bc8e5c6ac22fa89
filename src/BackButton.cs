/*
 * On Backspace or Escape, loads the scene named in nextScene, or quits the application when that
 * field is left empty.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

    public string nextScene = string.Empty;

	void Update () 
	{
        if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape))
        {
            // Quit game or load new level.
            if (nextScene != string.Empty)
            {
                Application.LoadLevel(nextScene);
            }
            else
            {
                Application.Quit();
            }
        }
	}
}
