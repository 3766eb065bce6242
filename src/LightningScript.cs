using UnityEngine;

/// <summary>
/// A strike from a bullet clash. Each player touched by it loses one pip, whoever caused the clash.
/// </summary>
public class LightningScript : MonoBehaviour
{
    private HealthManagerScript healthManagerScript;

    AudioSource audioSource;

    public AudioClip explosion1Clip;
    public AudioClip explosion2Clip;
    public AudioClip explosion3Clip;

    public int randClip;

    public float randPitch;

    // Start is called before the first frame update
    void Start()
    {
        healthManagerScript = GameObject.FindWithTag("HealthManager").GetComponent<HealthManagerScript>();
        audioSource = GetComponent<AudioSource>();

        randClip = Random.Range(1, 4);
        if (randClip == 1)
        {
            audioSource.clip = explosion1Clip;
        }
        else if (randClip == 2)
        {
            audioSource.clip = explosion2Clip;
        }
        else
        {
            audioSource.clip = explosion3Clip;
        }

        randPitch = Random.Range(0.8f, 1.2f);
        audioSource.pitch = randPitch;
        audioSource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Left for the animation to call, so the object is not destroyed from code before the clip
    /// ends.
    /// </summary>
    public void DestroyLightning() //The animation will call this function to destroy itself, so that we can have the animation play out without getting destroyed.
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// A strike touching both players hurts each of them once.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player1")
        {
            healthManagerScript.P1Hurt();
        }
        else if (other.tag == "Player2")
        {
            healthManagerScript.P2Hurt();
        }
    }
}
