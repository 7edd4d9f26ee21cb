/*
 * Counts timeA down each frame; at zero it spawns one of the first three Aerolite prefabs on row Y
 * with a random z rotation and rolls a new delay of 2.0 to 4.4 seconds.
 */
using UnityEngine;

public class AeroliteGenerator : MonoBehaviour
{
    public GameObject[] Aerolite;
    public float timeA;
    public float timeB;
    public float X1;
    public float X2;
    public float Y;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timeA -= Time.deltaTime;
        if (timeA <= 0)
        {
            int a = Random.Range(0, 3);
            timeA = Random.Range(2, 5) + Random.Range(0, 5) * 0.1f;
            Instantiate(Aerolite[a], Position(), Rotation());
        }
    }

    Vector3 Position()
    {
        Vector3 position;
        // Spawns can reach X2 + 0.9 because of the added tenths, and the generator itself moves to
        // the spawn point.
        position = new Vector3((Random.Range(X1, X2) + Random.Range(0, 10) * 0.1f), Y, 0);
        transform.position = position;
        return position;
    }

    Quaternion Rotation()
    {
        return Quaternion.Euler(0, 0, Random.Range(0, 360));
    }
}
