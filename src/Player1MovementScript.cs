/*
 * Moves Player 1 sideways each frame with A and D. Its velocity builds up with input, decays by a
 * fixed friction step, is capped at maxVelocity, and keeps the player between x = -2.88 and 0. The
 * velocity is public so that Player2BumperScript can push it.
 */
using UnityEngine;

public class Player1MovementScript : MonoBehaviour
{
	Animator animator;

	public float velocity;
	public float maxVelocity;
	public float acceleration;
	public float deceleration;

	ParticleSystemRenderer p1TrailParticleRenderer;

	// Use this for initialization
	void Start ()
	{
		animator = GetComponent<Animator>();
		acceleration = 0.008f;
		deceleration = 0.004f;
		maxVelocity = 0.1f;
		p1TrailParticleRenderer = GameObject.FindWithTag("P1SmokeTrail").GetComponent<ParticleSystemRenderer>();
		p1TrailParticleRenderer.sortingLayerName = "Ground";
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKey(KeyCode.A)) velocity -= acceleration;
		if (Input.GetKey(KeyCode.D)) velocity += acceleration;

		// Friction applies every frame, so holding a key nets 0.008 - 0.004 = 0.004 per frame;
		// from rest the 0.1 cap is reached in 25 frames.
		if (velocity > 0) velocity -= deceleration;
		if (velocity < 0) velocity += deceleration;

		// Snaps to zero within one friction step when no key is held, so velocity cannot flicker
		// across zero. For example, 0.003 would otherwise become -0.001.
		if (velocity > -deceleration && velocity < deceleration && !Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D))
		{
			velocity = 0;
			animator.Play("Player1IdleAnimation");
		}
		
		// Also bounds bumps: a 0.1 push from Player 2 is capped here at -0.1.
		if (velocity > maxVelocity) velocity = maxVelocity;
		if (velocity < -maxVelocity) velocity = -maxVelocity;

		if (velocity < 0) animator.Play("Player1LeftAnimation");
		if (velocity > 0) animator.Play("Player1RightAnimation");

		transform.position += new Vector3(velocity, 0, 0);

		// The left wall is at -2.88 and the centre line at 0, so Player 1 stays in the left half.
		// Hitting either one kills the velocity.
		if (transform.position.x < -2.88f)
		{
			velocity = 0;
			transform.position = new Vector3(-2.88f, transform.position.y, transform.position.z);
		}

		if (transform.position.x > 0)
		{
			velocity = 0;
			transform.position = new Vector3(0, transform.position.y, transform.position.z);
		}
	}
}
