/*
 * On request, emits two particles and plays one of three bump clips picked at random, at a random
 * pitch between 0.5 and 1.5.
 */
using UnityEngine;

public class BumpParticleSystemScript : MonoBehaviour
{
    private AudioSource audioSource;


    public AudioClip bump1Clip;
    public AudioClip bump2Clip;
    public AudioClip bump3Clip;

    public int clipRand;

    public float pitchRand;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = "Foreground";
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Emit()
    {
        GetComponent<ParticleSystem>().Emit(2);
        

        // Integer Random.Range excludes its upper bound, so this gives 1, 2 or 3 and one branch
        // always matches.
        clipRand = Random.Range(1, 4);
        if (clipRand == 1)
        {
            audioSource.clip = bump1Clip;
        }
        else if (clipRand == 2)
        {
            audioSource.clip = bump2Clip;
        }
        else if (clipRand == 3)
        {
            audioSource.clip = bump3Clip;
        }

        pitchRand = Random.Range(0.5f, 1.5f);
        audioSource.pitch = pitchRand;
        audioSource.Play();
    }
}
