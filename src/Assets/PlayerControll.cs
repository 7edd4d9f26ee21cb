/*
 * Moves the player by the Horizontal and Vertical input axes at up to speedMultiplier units per
 * second, and refuses outward moves once past x = ±11 or y = ±7.
 */
using UnityEngine;

public class PlayerControll : MonoBehaviour
{
    [SerializeField]
    private float speedMultiplier = 10f;
    private float moveX;
    private float moveY;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        moveX = Input.GetAxis("Horizontal") * Time.deltaTime * speedMultiplier;
        moveY = Input.GetAxis("Vertical") * Time.deltaTime * speedMultiplier;
        // The bound is checked before moving, so a step can overshoot: at x = 10.95 a 0.16 step
        // ends at 11.11, and after that only leftward moves apply.
        if(moveX > 0)
        {
            if (transform.position.x < 11)
            {
                transform.Translate(moveX, 0, 0);
            }
        }
        else
        {
            if (transform.position.x > -11)
            {
                transform.Translate(moveX, 0, 0);
            }
        }
        if (moveY > 0)
        {
            if (transform.position.y < 7)
            {
                transform.Translate(0, moveY, 0);
            }
        }
        else
        {
            if (transform.position.y > -7)
            {
                transform.Translate(0, moveY, 0);
            }
        }
    }
}
