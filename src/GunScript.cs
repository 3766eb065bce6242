/*
 * Drives both guns and fires bullets. Each gun pivot sweeps back and forth 2 degrees per frame
 * between fixed limits, and the angle at the moment of firing sets the shot that BulletScript
 * computes. W or S fires for player 1, and the up or down arrow for player 2. Each player keeps at
 * most three live bullets in a public list, which BulletHitboxScript and HealthManagerScript also
 * remove from and clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunScript : MonoBehaviour
{
    public GameObject p1gun;
    public GameObject p2gun;
    
    public GameObject p1gunPivot;
    public GameObject p2gunPivot;

    public GameObject bulletPrefab;

    public GameObject p1Spawn;
    public GameObject p2Spawn;

    public List<GameObject> p1BulletList = new List<GameObject>();
    public List<GameObject> p2BulletList = new List<GameObject>();

    public float p1minAngle;
    public float p1maxAngle;
    public bool isP1RotatingUp;

    public bool isP2RotatingUp;

    public float p2minAngle;
    public float p2maxAngle;

    public int p1BulletCount;
    public int p2BulletCount;

    AudioSource audioSource;

    public AudioClip shoot1Clip;
    public AudioClip shoot2Clip;
    public AudioClip shoot3Clip;

    public int randClip;

    public float randPitch;

    // Start is called before the first frame update
    void Start()
    {
        p1gun = GameObject.FindWithTag("P1Gun");
        p2gun = GameObject.FindWithTag("P2Gun");

        p1gunPivot = GameObject.FindWithTag("P1GunPivot");
        p2gunPivot = GameObject.FindWithTag("P2GunPivot");
        p1Spawn = GameObject.FindWithTag("P1GunSpawn");
        p2Spawn = GameObject.FindWithTag("P2GunSpawn");

        // P1 sweeps between about 2 and 89 degrees. For P2 the names are reversed: 271 is the
        // lower turning point and 358 the upper, so P2 sweeps between about 271 and 358.
        p1maxAngle = 89;
        p1minAngle = 2;
        isP1RotatingUp = true;
        p2maxAngle = 271;
        p2minAngle = 358;
        isP2RotatingUp = true;

        p1BulletCount = 0;
        p2BulletCount = 0;

        // Starting at 3 and stepping by 2 keeps P1 on odd angles: it turns down at 89 and turns
        // back up at 1. ResetGame restores these same start values.
        p1gunPivot.transform.localRotation = Quaternion.Euler(0, 0, 3);
        p2gunPivot.transform.localRotation = Quaternion.Euler(0, 0, 357);

        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

        // The direction flips only at the limits. Between them, the flag from the previous frame
        // keeps the sweep going; for example, P1 at 45 while rising moves to 47.
        if(p1gunPivot.transform.localRotation.eulerAngles.z >= p1maxAngle)
        {
            isP1RotatingUp = false;
        }
        else if(p1gunPivot.transform.localRotation.eulerAngles.z <= p1minAngle)
        {
            isP1RotatingUp = true;
        }
        if (isP1RotatingUp == true)
        {
            p1gunPivot.transform.localRotation *= Quaternion.Euler(0, 0, 2);
        }
        else
        {
            p1gunPivot.transform.localRotation *= Quaternion.Euler(0, 0, -2);
        }
        


        // For P2, "rotating up" means z decreases. At or below 271 it turns toward 360, and at or
        // above 358 it turns back down.
        if (p2gunPivot.transform.localRotation.eulerAngles.z <= p2maxAngle)
        {
            isP2RotatingUp = false;
        }
        else if (p2gunPivot.transform.localRotation.eulerAngles.z >= p2minAngle)
        {
            isP2RotatingUp = true;
        }
        if (isP2RotatingUp == true)
        {
            p2gunPivot.transform.localRotation *= Quaternion.Euler(0, 0, -2);
        }
        else
        {
            p2gunPivot.transform.localRotation *= Quaternion.Euler(0, 0, 2);
        }


        if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.W))
        {
            // isP1Bullet is set right after Instantiate. This is early enough because the new
            // bullet's Start runs later, before its first Update.
            GameObject p1bullet = Instantiate(bulletPrefab, p1Spawn.transform.position, Quaternion.identity);
            p1bullet.GetComponent<BulletScript>().isP1Bullet = true;
            p1BulletList.Add(p1bullet);
            // A fourth bullet destroys the oldest one, which sits at index 0 because Add appends.
            // For example, bullets A, B, C plus D leaves B, C, D.
            if (p1BulletList.Count > 3)
            {
                Destroy(p1BulletList[0]);
                p1BulletList.RemoveAt(0); //Remove the first index.
            }

            // Gives 1, 2 or 3, so the else branch covers clip 3. The pitch varies between 0.8 and
            // 1.2.
            randClip = Random.Range(1, 4);
            if (randClip == 1)
            {
                audioSource.clip = shoot1Clip;
            }
            else if (randClip == 2)
            {
                audioSource.clip = shoot2Clip;
            }
            else
            {
                audioSource.clip = shoot3Clip;
            }

            randPitch = Random.Range(0.8f, 1.2f);
            audioSource.pitch = randPitch;
            audioSource.Play();
        }

        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
        {
            GameObject p2bullet = Instantiate(bulletPrefab, p2Spawn.transform.position, Quaternion.identity);
            p2bullet.GetComponent<BulletScript>().isP1Bullet = false;
            p2BulletList.Add(p2bullet);
            if (p2BulletList.Count > 3)
            {
                Destroy(p2BulletList[0]);
                p2BulletList.RemoveAt(0);
            }
            randClip = Random.Range(1, 4);
            if (randClip == 1)
            {
                audioSource.clip = shoot1Clip;
            }
            else if (randClip == 2)
            {
                audioSource.clip = shoot2Clip;
            }
            else
            {
                audioSource.clip = shoot3Clip;
            }
            randPitch = Random.Range(0.8f, 1.2f);
            audioSource.pitch = randPitch;
            audioSource.Play();
        }
        
    }
}
