/*
 * Each PlayerBullet trigger removes one health; at zero or below, Update adds a point to the
 * Global score on the BackGround object and destroys the enemy.
 */
using UnityEngine;

public class EnemyCollision : MonoBehaviour
{
    public int health;
    private GameObject global;

    // Start is called before the first frame update
    void Start()
    {
        global = GameObject.Find("BackGround");
    }

    // Update is called once per frame
    void Update()
    {
        if (health <= 0)
        {
            global.GetComponent<Global>().score += 1;
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("hit");
        switch (other.gameObject.tag)
        {
            case "PlayerBullet":
                health -= 1;
                break;
            case "Player":
                // Ramming the player scores a point and destroys the enemy whatever its health.
                global.GetComponent<Global>().score += 1;
                Destroy(gameObject);
                break;
        }
    }
}
