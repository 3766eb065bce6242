/*
 * Moves one player's bullet along a sine wave and wraps it horizontally at ±3.52. Start reads the
 * firing gun's angle at spawn and sorts it into one of ten buckets. The bucket sets a wave
 * amplitude and a horizontal speed, so steeper shots arc higher and travel slower. Update then
 * advances x by that speed and the wave phase y by 0.05 each frame. The spawner must set
 * isP1Bullet before Start runs, because it picks the direction, spawn point, animation and trail.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    public GameObject p1Spawn;
    public GameObject p2Spawn;
    public GameObject bulletPrefab;
    
    public bool isP1Bullet;

    public float x, y; //Position of x and y.
    public float xModifier; //The value to change x by each frame.
    public float yModifier; //The value to change y by each frame.
    public float periodModifier;
    public float ampModifier;

    private ParticleSystem trailParticleSystem;
    private SpriteRenderer spriteRenderer;
    private Animator bulletAnimator;
    public Texture p1Trail;
    public Texture p2Trail;
    ParticleSystemRenderer trailParticleRenderer;
    public GameObject p1gunPivot;
    public float p1gunAngle;

    public float p1ampWeightage;
    public float p1xWeightage;
    int p1weightCounter;
    public GameObject p2gunPivot;
    public float p2gunAngle;

    public float p2ampWeightage;
    public float p2xWeightage;
    int p2weightCounter;

    // Start is called before the first frame update

    void Start()
    {
        trailParticleSystem = GetComponentInChildren<ParticleSystem>();
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        trailParticleRenderer = GetComponentInChildren<ParticleSystemRenderer>();
        trailParticleRenderer.sortingLayerName = "Foreground";
        bulletAnimator = GetComponent<Animator>();

        p1Spawn = GameObject.FindWithTag("P1GunSpawn");
        p2Spawn = GameObject.FindWithTag("P2GunSpawn");
        p1gunPivot = GameObject.FindWithTag("P1GunPivot");
        p2gunPivot = GameObject.FindWithTag("P2GunPivot");

        // The hitbox stays off until phase y reaches 0.7 in Update, about 14 frames later, so it
        // cannot trigger while the bullet is still at the gun.
        GetComponentInChildren<BoxCollider2D>().enabled = false;

        y = 0;
        periodModifier = 1; //Value initialized to 1.


        if (isP1Bullet == true)
        {
            p1weightCounter = 0;
            p1gunAngle = Mathf.RoundToInt(p1gunPivot.transform.eulerAngles.z);
            // 0 and 90 are nudged inward, as is 91 from a sweep that overshoots its limit by one
            // step, so each angle lands inside one of the 8-degree buckets the loop tests.
            if(p1gunAngle == 0)
            {
                p1gunAngle = 1;
            }
            if (p1gunAngle >= 90) //To prevent 1 from being called when p1gun >= 90.
            {
                p1gunAngle = 89;
            }
            // Each pass adds 1 and then tests a 9-wide range: 1–9 gives weight 1, 10–18 gives 2,
            // and so on up to 82–90, which gives 10. Example: angle 45 falls in 37–45, so both
            // weights are 5, giving ampModifier 1.5 and xModifier 0.06. At 89 the weights are 10
            // and 0, giving amplitude 2.0 and speed 0.01 per frame.
            for (int p1gunRangeController = 0; p1gunRangeController < 90; p1gunRangeController += 8)
            {
                p1gunRangeController += 1;
                p1weightCounter++;
                if (p1gunAngle >= p1gunRangeController && p1gunAngle <= p1gunRangeController+8)
                {
                    p1ampWeightage = p1weightCounter;
                    p1xWeightage = 10 - p1ampWeightage;
                }
            }

            //Changing Values Here
            ampModifier = 1 + (p1ampWeightage * 0.1f);
            xModifier = 0.01f + (p1xWeightage * 0.01f);

            trailParticleSystem.transform.localRotation = Quaternion.Euler(0,0,90);
            bulletAnimator.Play("Player1BulletAnimation");
            trailParticleRenderer.material.mainTexture = p1Trail;
            x = p1Spawn.transform.position.x;
        }

        else if (isP1Bullet != true)
        {
            p2weightCounter = 0;
            p2gunAngle = Mathf.RoundToInt(p2gunPivot.transform.eulerAngles.z);
            // eulerAngles.z lies in 0..360. Any angle at or below 270 is raised to 271, and a
            // rounded 360 becomes 359, so the angle falls inside a tested bucket.
            if (p2gunAngle <= 270)
            {
                p2gunAngle = 271;
            }
            if (p2gunAngle == 360) //To prevent 359 from being called when p2gun = 360.
            {
                p2gunAngle = 359;
            }
            // Mirrors the P1 loop, counting down: 351–359 gives weight 1, 342–350 gives 2, down to
            // 270–278, which gives 10. So a P2 gun at 315 (bucket 315–323, weight 5) gets the same
            // 1.5 amplitude and 0.06 speed as a P1 gun at 45.
            for (int p2gunRangeController = 360; p2gunRangeController > 270; p2gunRangeController -= 8)
            {
                p2gunRangeController -= 1;
                p2weightCounter++;
                if (p2gunAngle <= p2gunRangeController && p2gunAngle >= p2gunRangeController - 8)
                {
                    p2ampWeightage = p2weightCounter;
                    p2xWeightage = 10 - p2ampWeightage;
                }
            }

            ampModifier = 1 + (p2ampWeightage * 0.1f);
            xModifier = 0.01f + (p2xWeightage * 0.01f);
            trailParticleSystem.transform.localRotation = Quaternion.Euler(0, 0, -90);
            bulletAnimator.Play("Player2BulletAnimation");
            trailParticleRenderer.material.mainTexture = p2Trail;
            x = p2Spawn.transform.position.x;
        }

        yModifier = 0.05f; //The value to change y by each frame.
        // The bullet spawns at y 0, which matches the wave's first value because sin(0) is 0.
        transform.position = new Vector2(x, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Movement is per frame and not scaled by Time.deltaTime, so bullet speed follows the
        // frame rate.
        if (isP1Bullet == true)
        {
            x += xModifier;
        }
        else
            x -= xModifier;
        y += yModifier;

        if(y >= 0.7f)
        {
            GetComponentInChildren<BoxCollider2D>().enabled = true;
        }

        // periodModifier is clamped to at least 1, so the wave never runs slower than sin(y).
        if(periodModifier <= 1)
        {
            periodModifier = 1;
        }

        // Passing the far edge negates x, so the bullet reappears at the opposite edge; for
        // example, 3.53 becomes -3.53. The trail is paused across the jump and the position is set
        // before Play, so no particles stretch across the screen.
        if (isP1Bullet == true)
        {
            if (x >= 3.52f)
            {
                trailParticleSystem.Pause();
                x = x * -1;
                transform.position = new Vector2(x, ampModifier * Mathf.Sin(y*periodModifier));
                trailParticleSystem.Play();
            }
        }
        else
        {
            if (x <= -3.52f)
            {
                trailParticleSystem.Pause();
                x = x * -1;
                transform.position = new Vector2(x, ampModifier * Mathf.Sin(y*periodModifier));
                trailParticleSystem.Play();
            }
        }

        transform.position = new Vector2(x, ampModifier * Mathf.Sin(y*periodModifier));

    }

}
