using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonScripts : MonoBehaviour
{
    // simple scene loader for start button
    public void StartButton()
    {
        // The scene name must match a scene in the build settings or loading fails.
        SceneManager.LoadScene("level1");
	
	}
    // quits game
    public void QuitButton()
    {
        Application.Quit();
    }
    // restarts from first level after player death
    public void RestarButton()
    {
        // clears kills from the lost attempt
        Tracker.enemysDefeated = 0;
        SceneManager.LoadScene("level1");
    }

}
