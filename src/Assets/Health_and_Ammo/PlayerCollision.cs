/*
 * Holds player health, shown on screen as shield strength health - 1, regains a point every 10
 * seconds below 6, and at zero sets Global.end, shows the score and destroys the player.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    public int health = 6;
    public float healthRegen = 10;
    private GameObject global;
    private GameObject shield;
    private GameObject Canvas;
    private GameObject endMessage;
    private GameObject ShieldStrength;

    // Start is called before the first frame update
    void Start()
    {
        global = GameObject.Find("BackGround");
        Canvas = GameObject.Find("Canvas");
        shield = transform.GetChild(0).gameObject;
        endMessage = Canvas.transform.GetChild(0).gameObject;
        ShieldStrength = Canvas.transform.GetChild(1).gameObject;
        shield.GetComponent<SpriteRenderer>().enabled = true;
        endMessage.GetComponent<TMPro.TextMeshProUGUI>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (health != 6)
        {
            // The timer only runs while damaged, so from 4 health the player is back to 5 after 10
            // seconds and to 6 after 20.
            healthRegen -= Time.deltaTime;
        }
        if(healthRegen <= 0)
        {
            healthRegen = 10;
            health++;
            shield.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (health <= 0)
        {
            global.GetComponent<Global>().end = true;
            endMessage.GetComponent<TMPro.TextMeshProUGUI>().enabled = true;
            endMessage.GetComponent<TMPro.TextMeshProUGUI>().text += ", Your Score: " + global.GetComponent<Global>().score;
            Destroy(gameObject);
        }
        // Keeps the label's first 16 characters and replaces the rest, so the text must already
        // hold at least 16 characters.
        ShieldStrength.GetComponent<TMPro.TextMeshProUGUI>().text = ShieldStrength.GetComponent<TMPro.TextMeshProUGUI>().text.Substring(0, 16) + " " + (health - 1);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.gameObject.tag)
        {
            case "EnemyBullet":
                health -= 1;
                // From health 2 a bullet leaves 1, shown as shield 0, and hides the shield sprite;
                // an Enemy hit costs 2 and leaves the sprite as it is.
                if(health <2)
                {
                    shield.GetComponent<SpriteRenderer>().enabled = false;
                }
                break;
            case "Enemy":
                health -= 2;
                break;
        }
    }
}
