using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGame : MonoBehaviour
{
    private GameObject global;
    // Start is called before the first frame update
    void Start()
    {
        global = GameObject.Find("BackGround");
    }

    // Update is called once per frame
    void Update()
    {
        // Once the player has died, this returns to scene 0 after three seconds.
        if (global.GetComponent<Global>().end)
        {
            Invoke("endGame", 3);
        }
    }

    void endGame()
    {
        SceneManager.LoadScene(0);
    }
}
