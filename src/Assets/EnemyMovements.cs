/*
 * Moves an enemy diagonally downward, left or right, re-rolls the direction every few seconds and
 * turns back at x = ±11; the enemy is destroyed after 20 seconds or below y = -9.
 */
using UnityEngine;

public class EnemyMovements : MonoBehaviour
{
    private float lifeTime = 20f;
    private float time = 3f;
    private int direction;
    private float speedX;
    private float speedY;

    // Start is called before the first frame update
    void Start()
    {
        direction = Random.Range(0, 2);
        // Integer Range excludes 3, so each speed is 1 or 2 units per second and stays fixed for
        // the enemy's life.
        speedX = Random.Range(1, 3);
        speedY = Random.Range(1, 3);
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        lifeTime -= Time.deltaTime;
        if (time <= 0)
        {
            // The next re-roll comes in 3, 4 or 5 seconds, and the new direction may repeat the
            // old one.
            time = Random.Range(3, 6);
            direction = Random.Range(0, 2);
        }
        if (direction == 0)
        {
            if(transform.position.x >= -11)
            {
                transform.Translate(-speedX * Time.deltaTime, -speedY * Time.deltaTime, 0);
            }
            else
            {
                // The direction 1 check follows, so the enemy already steps right in this same
                // frame.
                direction = 1;
            }
        }
        if (direction == 1)
        {
            if (transform.position.x <= 11)
            {
                transform.Translate(speedX * Time.deltaTime, -speedY * Time.deltaTime, 0);
            }
            else
            {
                direction = 0;
            }
        }
        if(lifeTime <= 0)
        {
            Destroy(gameObject);
        }
        if (transform.position.y < -9f)
        {
            Destroy(gameObject);
        }
    }
}
