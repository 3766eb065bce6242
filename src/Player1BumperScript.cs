/*
 * While Player 2 overlaps this trigger, each physics step adds bumpStrength to Player 2's velocity
 * and emits bump particles.
 */
using UnityEngine;

public class Player1BumperScript : MonoBehaviour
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
		if (other.tag == "Player2") {
			// Positive velocity pushes Player 2 toward +x, away from Player 1; Player 2's movement
			// later caps it at maxVelocity.
			other.GetComponent<Player2MovementScript>().velocity += bumpStrength;
			bumpParticleSystemScript.Emit();
		}
	}
}
