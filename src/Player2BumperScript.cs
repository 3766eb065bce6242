/*
 * While Player 1 overlaps this trigger, each physics step subtracts bumpStrength from Player 1's
 * velocity and emits bump particles.
 */
using UnityEngine;

public class Player2BumperScript : MonoBehaviour
{
	float bumpStrength;
	public BumpParticleSystemScript bumpParticleSystemScript;

	// Use this for initialization
	void Start () {
		bumpStrength = 0.1f;
		bumpParticleSystemScript = GameObject.FindWithTag("BumpParticleSystem").GetComponent<BumpParticleSystemScript>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerStay2D(Collider2D other) {
		if (other.tag == "Player1") {
			// Negative velocity pushes Player 1 toward -x, away from Player 2; Player 1's movement
			// later caps it at -maxVelocity.
			other.GetComponent<Player1MovementScript>().velocity -= bumpStrength;
			bumpParticleSystemScript.Emit();
		}
	}
}
