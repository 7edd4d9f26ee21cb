/*
 * Moves the bullet down its own axis each physics step and destroys it when time runs out, when it
 * falls below y = -9, or when it touches a Player-tagged object.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public float time;
    public float Speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        time -= Time.deltaTime;
        if (time <= 0)
        {
            Destroy(gameObject);
        }
        if(transform.position.y < -9f)
        {
            Destroy(gameObject);
        }
        // Destroy takes effect after this step, so the move still runs on the bullet's final
        // frame.
        transform.Translate(Vector3.down * Speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.gameObject.tag)
        {
            case "Player":
                Destroy(gameObject);
                break;
        }
    }
}
