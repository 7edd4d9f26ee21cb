using UnityEngine;

public class EnemyAttackModA : MonoBehaviour
{
    public GameObject Bullet;
    public float time = 1;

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
            // Integer Range excludes 4, so the next shot comes after 1, 2 or 3 seconds.
            time = Random.Range(1, 4);
            Instantiate(Bullet, transform.position, Rotation());
        }
    }

    Quaternion Rotation()
    {
        return Quaternion.Euler(0, 0, 0);
    }
}
