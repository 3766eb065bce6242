/*
 * Resolves what happens when a bullet's child hitbox touches a player or an enemy bullet. It
 * reports damage to the health manager, spawns sparks and keeps GunScript's per-player bullet
 * lists in step with the bullets it destroys. When two opposing bullets meet, it also spawns a
 * lightning strike. Start must cache the four manager references before any trigger fires.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletHitboxScript : MonoBehaviour
{
    private HealthManagerScript healthManagerScript;
    private ScreenShakeScript screenShakeScript;
    private SparkManagerScript sparkManagerScript;

    public GameObject lightningPrefab;
    private GunScript gunScript;
    // Start is called before the first frame update
    void Start()
    {
        gunScript = GameObject.FindWithTag("MainCamera").GetComponent<GunScript>();
        healthManagerScript = GameObject.FindWithTag("HealthManager").GetComponent<HealthManagerScript>();
        screenShakeScript = GameObject.FindWithTag("MainCamera").GetComponent<ScreenShakeScript>();
        sparkManagerScript = GameObject.FindWithTag("SparkManager").GetComponent<SparkManagerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The hitbox is a child of the bullet, so transform.parent is the bullet root that carries
    /// BulletScript. Damage goes to whichever player was touched, whoever fired.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player1")
        {
            healthManagerScript.P1Hurt();
            sparkManagerScript.SpawnSpark(transform.parent.position, transform.parent.gameObject.GetComponent<BulletScript>().isP1Bullet);
            if (transform.parent.gameObject.GetComponent<BulletScript>().isP1Bullet == true)
            {
                // The bullet leaves its owner's list before Destroy, so the list only holds live
                // bullets for GunScript's three-bullet cap and the knockout cleanup.
                gunScript.p1BulletList.Remove(transform.parent.gameObject);
            }
            else
            {
                gunScript.p2BulletList.Remove(transform.parent.gameObject);
            }
            Destroy(transform.parent.gameObject);
        }
        else if (other.tag == "Player2")
        {
            healthManagerScript.P2Hurt();
            sparkManagerScript.SpawnSpark(transform.parent.position, transform.parent.gameObject.GetComponent<BulletScript>().isP1Bullet);
            if (transform.parent.gameObject.GetComponent<BulletScript>().isP1Bullet == true)
            {
                gunScript.p1BulletList.Remove(transform.parent.gameObject);
            }
            else
            {
                gunScript.p2BulletList.Remove(transform.parent.gameObject);
            }
            Destroy(transform.parent.gameObject);
        }
        else if(other.tag == "Bullet") //If a bullet hits a bullet
        {
            // Each of the two overlapping hitboxes gets its own call. Bullets of the same owner
            // pass through each other.
            if (other.GetComponentInParent<BulletScript>().isP1Bullet != GetComponentInParent<BulletScript>().isP1Bullet) //if P1 bullet is different from P2 bullet
            {
                // Only the P1 side does the shared work: lightning at the midpoint of the two
                // bullets, then destroying both. For example, bullets at x -1 and x 1 give
                // lightning at x 0.
                if (GetComponentInParent<BulletScript>().isP1Bullet == true) //if p1 bullet collides with p2 bullet //Player 1 draws lightning
                {
                    SpawnLightning((other.transform.parent.position + transform.parent.position) / 2);
                    sparkManagerScript.SpawnSpark(transform.parent.position, transform.parent.gameObject.GetComponent<BulletScript>().isP1Bullet);
                    gunScript.p1BulletList.Remove(transform.parent.gameObject);
                    Destroy(other.transform.parent.gameObject);
                    Destroy(transform.parent.gameObject);
                }
                // In its own call, the P2 side only sparks and drops itself from the P2 list. It
                // is destroyed by the P1 side's Destroy of other.
                if(GetComponentInParent<BulletScript>().isP1Bullet == false) //If P2 collides with P1.
                {
                    sparkManagerScript.SpawnSpark(transform.parent.position, transform.parent.gameObject.GetComponent<BulletScript>().isP1Bullet);
                    gunScript.p2BulletList.Remove(transform.parent.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Only pos.x is used, so lightning always appears on the y 0, z 0 line, after a 0.5 screen
    /// shake.
    /// </summary>
    public void SpawnLightning(Vector3 pos)
    {
        screenShakeScript.ShakeScreen(0.5f);
        Instantiate(lightningPrefab,new Vector3(pos.x,0,0), Quaternion.identity);
    }
}
