/*
 * Two independent countdowns each spawn one of the first six Enemies at a random x on y = 8.5;
 * difficulty shortens every new delay and grows over time.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour
{
    public GameObject[] Enemies;
    public float timeA;
    public float timeB;
    public float X1;
    public float X2;
    float difficulty = 1f;
    float slopeTime = 2f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timeA -= Time.deltaTime;
        slopeTime -= Time.deltaTime;
        if(timeA <= 0)
        {
            int a = Random.Range(0, 6);
            // Rolls 2.0 to 3.9 seconds and then subtracts difficulty, so a 2.3 roll at difficulty
            // 1.2 leaves 1.1.
            timeA = Random.Range(2, 4) + Random.Range(0, 10) * 0.1f;
            Instantiate(Enemies[a], Position(), Rotation());
            if(timeA >= 0.16f)
            {
                timeA -= difficulty;
            }
        }
        timeB -= Time.deltaTime;
        if(timeB <= 0)
        {
            int b = Random.Range(0, 6);
            // Rolls 1.0 to 2.9; at difficulty 1.5 a 1.0 roll drops to -0.5, so another enemy
            // spawns on the next frame.
            timeB = Random.Range(1, 3) + Random.Range(0, 10) * 0.1f;
            Instantiate(Enemies[b], Position(), Rotation());
            if (timeB >= 0.16f)
            {
                timeB -= difficulty;
            }
        }
        // Adds 0.01 every 2 seconds while difficulty is at most 1.5, so growth stops near 1.51
        // after about 100 seconds.
        if(slopeTime <= 0 && difficulty <= 1.5f)
        {
            slopeTime = 2f;
            difficulty += 0.01f;
        }
    }

    Vector3 Position()
    {
        Vector3 position;
        position = new Vector3(Random.Range(X1, X2), 8.5f, 0);
        transform.position = position;
        return position;
    }

    Quaternion Rotation()
    {
        return Quaternion.Euler(0, 0, 0);
    }
}
