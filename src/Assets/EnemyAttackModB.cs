/*
 * Once time reaches zero, fires pairs of bullets 0.3 units either side of the shooter every 0.2
 * seconds until time passes -0.5, then waits 1 or 2 seconds.
 */
using UnityEngine;

public class EnemyAttackModB : MonoBehaviour
{
    public GameObject Bullet;
    public float time = 1;
    public float timeB = 0.2f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0)
        {
            // timeB is not reset between bursts, so leftover time gives each burst two or three
            // pairs.
            timeB -= Time.deltaTime;
            if(timeB <= 0)
            {
                Instantiate(Bullet, transform.position, Rotation()).transform.Translate(-0.3f, 0, 0);
                Instantiate(Bullet, transform.position, Rotation()).transform.Translate(0.3f, 0, 0);
                timeB = 0.2f;
            }
            if(time <= -0.5)
            {
                time = Random.Range(1, 3);
            }
        }
    }

    Quaternion Rotation()
    {
        return Quaternion.Euler(0, 0, 0);
    }
}
