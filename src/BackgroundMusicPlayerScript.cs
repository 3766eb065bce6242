/*
 * Switches one AudioSource between a menu clip and a game clip; Start caches the component, and
 * each Play method swaps the clip and restarts playback.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundMusicPlayerScript : MonoBehaviour
{
    private AudioSource audioSource;

    public AudioClip mainMenuMusic;
    public AudioClip gameMusic;

    
    void Start()
    {
        // Start must run before either Play method, because audioSource stays unset until here.
        audioSource = this.GetComponent<AudioSource>();
    }

    // Update is called once per frame.
    void Update()
    {
        
    }

    public void PlayGameMusic()
    {
        audioSource.clip = this.gameMusic;
        audioSource.Play();
        
    }
    public void PlayMainMenuMusic()
    {
        audioSource.clip = this.mainMenuMusic;
        audioSource.Play();

    }
}
