/*
 * While space is held, fires two bullets 0.3 units apart every 0.2 seconds for 2 ammo, refills one
 * ammo per 0.15 seconds up to 10, and writes the count to the third Canvas child.
 */
using UnityEngine;

public class PlayerShooter : MonoBehaviour
{
    public GameObject Bullet;
    public float time = 0.5f;
    public float shifttime = 2;
    public int ammo = 10;
    public AudioClip shot;
    public float shotVolume;
    public float Reloadtime = 0.15f;
    private GameObject ammoText;
    private GameObject Canvas;
    private int a;
    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        Canvas = GameObject.Find("Canvas");
        a = Random.Range(0, 4);
        ammoText = Canvas.transform.GetChild(2).gameObject;
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        // Reloadtime keeps falling while ammo is full, so the first refill after a shot comes at
        // once.
        Reloadtime -= Time.deltaTime;
        if (Input.GetKey("space")){
            if (time <= 0){
                // A single remaining round cannot fire; held fire spends 10 ammo per second
                // against about 6.7 refilled, so the supply drains.
                if (ammo >= 2)
                {
                    time = 0.2f;
                    audioSource.PlayOneShot(shot, shotVolume);
                    GameObject left = Instantiate(Bullet, transform.position, Rotation());
                    GameObject right = Instantiate(Bullet, transform.position, Rotation());
                    left.transform.Translate(-0.3f, 0, 0);
                    right.transform.Translate(0.3f, 0, 0);
                    ammo = ammo - 2;
                }
            }
        }
        if(Reloadtime <= 0)
        {
            if(ammo < 10)
            {
                Reloadtime = 0.15f;
                ammo++;
            }
        }
        // Keeps the label's first 5 characters and appends the count, so the text must hold at
        // least 5 characters.
        ammoText.GetComponent<TMPro.TextMeshProUGUI>().text = ammoText.GetComponent<TMPro.TextMeshProUGUI>().text.Substring(0, 5) + " " + ammo;
    }

    Quaternion Rotation()
    {
        return Quaternion.Euler(0, 0, 0);
    }
}
