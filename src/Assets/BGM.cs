using UnityEngine;

public class BGM : MonoBehaviour
{
    public AudioClip[] AudioClips;
    private AudioSource audioSource;
    public float bgmVolume;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!audioSource.isPlaying)
        {
            // Picks index 0 to 3, so AudioClips needs at least four clips.
            audioSource.PlayOneShot(AudioClips[Random.Range(0, 4)], bgmVolume);
        }
    }
}
