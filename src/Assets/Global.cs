using UnityEngine;

/// <summary>
/// Shared game state that other scripts reach through the object named BackGround.
/// </summary>
public class Global : MonoBehaviour
{
    public bool end = false;
    public int score = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
