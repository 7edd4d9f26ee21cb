using UnityEngine;

public class Comet : MonoBehaviour
{
    public float time;
    public float Speed;

    // Start is called before the first frame update
    void Start()
    {
        // Each comet falls at 70% to 130% of the inspector speed; it is removed on timeout or
        // below y -15.
        Speed *= Random.Range(0.7f, 1.3f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        time -= Time.deltaTime;
        if (time <= 0 || transform.position.y < -15f)
        {
            Destroy(gameObject);
        }
        transform.Translate(Vector3.down * Speed * Time.deltaTime, Space.World);
    }
}
