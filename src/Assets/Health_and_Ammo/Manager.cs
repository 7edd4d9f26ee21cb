/*
 * Loads build-index scene 1, or quits; in the editor Quit does nothing, so only the log shows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Manager : MonoBehaviour
{
    public void startGame()
    {
        SceneManager.LoadScene(1);
    }

    public void Quit()
    {
        Application.Quit();
        Debug.Log("Quit!");
    }
}
