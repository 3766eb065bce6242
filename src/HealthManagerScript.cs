/*
 * Tracks both players' health and ends the round. Each hit from a bullet hitbox or lightning calls
 * P1Hurt or P2Hurt, which lowers health by one, hides one pip and plays a random hurt sound. At
 * zero health it scores the round for the other player, bursts particles, hides the loser, clears
 * all bullets, disables GunScript and picks the result screen. Update then waits winTimerDuration
 * before setting MenuScript's hasGameEnded. ResetGame restores players, guns and pips for the next
 * round.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthManagerScript : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;

    /// <summary>
    /// Health starts at 5, which matches the five pips in each list.
    /// </summary>
    public int p1Health;
    public int p2Health;

    /// <summary>
    /// Each list needs at least five entries; pip i stays visible while health is above i.
    /// </summary>
    public List<GameObject> p1HealthList = new List<GameObject>();
    public List<GameObject> p2HealthList = new List<GameObject>();

    public GameObject player1GunPivot;
    public GameObject player2GunPivot;
    private GunScript gunScript;

    private ScreenShakeScript screenShakeScript;
    private ScoreBoardScript scoreBoardScript;

    AudioSource audioSource;

    public AudioClip hurt1Clip;
    public AudioClip hurt2Clip;
    public AudioClip hurt3Clip;

    public int randClip;

    public float randPitch;

    MenuScript menuScript;

    public bool isTimerActive;
    public float winTimer;
    public float winTimerDuration;
    private void Start()
    {
        player1 = GameObject.FindWithTag("Player1");
        player2 = GameObject.FindWithTag("Player2");

        player1GunPivot = GameObject.FindWithTag("P1GunPivot");
        player2GunPivot = GameObject.FindWithTag("P2GunPivot");

        gunScript = GameObject.FindWithTag("MainCamera").GetComponent<GunScript>();
        screenShakeScript = GameObject.FindWithTag("MainCamera").GetComponent<ScreenShakeScript>();
        scoreBoardScript = GameObject.FindWithTag("ScoreBoardManager").GetComponent<ScoreBoardScript>();

        p1Health = 5;
        p2Health = 5;

        audioSource = GetComponent<AudioSource>();

        menuScript = GameObject.FindWithTag("MenuManager").GetComponent<MenuScript>();

        isTimerActive = false;
        winTimer = 0;
        winTimerDuration = 0.5f;
    }

    /// <summary>
    /// The timer adds Time.deltaTime, so the delay is 0.5 seconds of game time at any frame rate.
    /// It fires once and then resets itself.
    /// </summary>
    private void Update()
    {
        if (isTimerActive == true)
        {
            winTimer += Time.deltaTime;
            if(winTimer >= winTimerDuration)
            {
                menuScript.hasGameEnded = true;
                winTimer = 0;
                isTimerActive = false;
            }
        }
    }

    public void P1Hurt()
    {
        p1Health--;
        // Health is decremented first and then the pip at the new value is hidden. From 5, the
        // first hit hides index 4, and the last hit, from 1 to 0, hides index 0.
        p1HealthList[p1Health].SetActive(false);
        if (p1Health <= 0)
        {
            scoreBoardScript.player2Score += 1;
            scoreBoardScript.UpdateScore();
            screenShakeScript.ShakeScreen(0.5f);
            GameObject.FindWithTag("P1BulletParticle").GetComponent<ParticleSystem>().Emit(7);
            GameObject.FindWithTag("P1SmokeParticle").GetComponent<ParticleSystem>().Emit(7);
            GameObject.FindWithTag("P1BulletParticle").transform.position = player1.transform.position;
            GameObject.FindWithTag("P1SmokeParticle").transform.position = player1.transform.position;
            player1.SetActive(false);
            // Every bullet of both players is destroyed and both lists are cleared, so no bullet
            // from the finished round can land another hit.
            for (int bulletIndex = 0; bulletIndex < gunScript.p1BulletList.Count; bulletIndex++)
            {
                Destroy(gunScript.p1BulletList[bulletIndex]);
            }
            for (int bulletIndex = 0; bulletIndex < gunScript.p2BulletList.Count; bulletIndex++)
            {
                Destroy(gunScript.p2BulletList[bulletIndex]);
            }
            gunScript.p1BulletList.Clear();
            gunScript.p2BulletList.Clear();

            if(gunScript.p1BulletList.Count == 0 && gunScript.p2BulletList.Count == 0)
            {
                // Disabling GunScript stops its Update, so the guns freeze and cannot fire until
                // it is enabled again.
                gunScript.enabled = false;
            }

            // A winner who still has all five pips gets the perfect screen instead of the normal
            // win screen. If the other player is down too, nobody wins and no win screen shows.
            isTimerActive = true;
            if(p2Health == 5)
            {
                menuScript.menuState = MENU.P2PERFECT;
            }
            else if(p2Health < 5 && p2Health > 0)
            {
                menuScript.menuState = MENU.P2WIN;
            }
            else
            {
                menuScript.menuState = MENU.GAME;
            }
            
        }
        // The hurt sound plays on every hit, including the knockout hit. Random.Range(1, 4) gives
        // 1 to 3.
        randClip = Random.Range(1, 4);
        if (randClip == 1)
        {
            audioSource.clip = hurt1Clip;
        }
        else if (randClip == 2)
        {
            audioSource.clip = hurt2Clip;
        }
        else
        {
            audioSource.clip = hurt3Clip;
        }

        randPitch = Random.Range(0.8f, 1.2f);
        audioSource.pitch = randPitch;
        audioSource.Play();
    }

    public void P2Hurt()
    {
        p2Health--;
        p2HealthList[p2Health].SetActive(false);
        if (p2Health <= 0)
        {
            scoreBoardScript.player1Score += 1;
            scoreBoardScript.UpdateScore();
            screenShakeScript.ShakeScreen(0.5f);
            GameObject.FindWithTag("P2BulletParticle").GetComponent<ParticleSystem>().Emit(7);
            GameObject.FindWithTag("P2SmokeParticle").GetComponent<ParticleSystem>().Emit(7);
            GameObject.FindWithTag("P2BulletParticle").transform.position = player2.transform.position;
            GameObject.FindWithTag("P2SmokeParticle").transform.position = player2.transform.position;
            player2.SetActive(false);
            for (int bulletIndex = 0; bulletIndex < gunScript.p1BulletList.Count; bulletIndex++)
            {
                Destroy(gunScript.p1BulletList[bulletIndex]);
            }
            for (int bulletIndex = 0; bulletIndex < gunScript.p2BulletList.Count; bulletIndex++)
            {
                Destroy(gunScript.p2BulletList[bulletIndex]);
            }
            gunScript.p1BulletList.Clear();
            gunScript.p2BulletList.Clear();

            if (gunScript.p1BulletList.Count == 0 && gunScript.p2BulletList.Count == 0)
            {
                gunScript.enabled = false;
            }

            // Same result rule as P1Hurt with the roles swapped, so P1's remaining health picks
            // P1PERFECT, P1WIN or GAME.
            isTimerActive = true;
            if(p1Health == 5)
            {
                menuScript.menuState = MENU.P1PERFECT;
            }
            else if(p1Health < 5 && p1Health > 0)
            {
                menuScript.menuState = MENU.P1WIN;
            }
            else
            {
                menuScript.menuState = MENU.GAME;
            }
        }
        randClip = Random.Range(1, 4);
        if (randClip == 1)
        {
            audioSource.clip = hurt1Clip;
        }
        else if (randClip == 2)
        {
            audioSource.clip = hurt2Clip;
        }
        else
        {
            audioSource.clip = hurt3Clip;
        }

        randPitch = Random.Range(0.8f, 1.2f);
        audioSource.pitch = randPitch;
        audioSource.Play();
    }

    /// <summary>
    /// Puts both players back at x -2 and 2 on y 0 and returns the gun pivots to 3 and 357, the
    /// values GunScript.Start uses. It then refills health to 5 and shows all five pips in each
    /// list.
    /// </summary>
    public void ResetGame()
    {
        player1.SetActive(true);
        player2.SetActive(true);
        player1.transform.position = new Vector2(-2, 0);
        player2.transform.position = new Vector2(2, 0);
        player1GunPivot.transform.localRotation = Quaternion.Euler(0, 0, 3);
        player2GunPivot.transform.localRotation = Quaternion.Euler(0, 0, 357);

        p1Health = 5;
        p2Health = 5;
        for(int listIndex =0; listIndex < 5; listIndex++)
        {
            p1HealthList[listIndex].SetActive(true);
            p2HealthList[listIndex].SetActive(true);
        }

        // Clearing hasGameEnded undoes what Update set when the win timer ran out.
        menuScript.hasGameEnded = false;
    }
}
