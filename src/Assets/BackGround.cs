using UnityEngine;

public class BackGround : MonoBehaviour
{
    float y;
    float speed = 0.3f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(0f, speed * Time.deltaTime, 0f);
        y = transform.position.y;
        // Scrolls up 0.3 units a second; past y 15 it snaps back to the origin.
        if(y > 15f)
        {
            transform.position = new Vector3(0f, 0f, 0f);
        }
    }
}
