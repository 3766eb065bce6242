using UnityEngine;

/// <summary>
/// One script serves both trails; the object's own tag decides which player it follows.
/// </summary>
public class SmokeTrailScript : MonoBehaviour
{
	GameObject player1;
	GameObject player2;

	// Use this for initialization
	void Start ()
	{
		player1 = GameObject.FindWithTag("Player1");
		player2 = GameObject.FindWithTag("Player2");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameObject.tag == "P1SmokeTrail")
		{
			// Copies the position every frame rather than being parented to the player.
			gameObject.transform.position = player1.transform.position;
		}

		if (gameObject.tag == "P2SmokeTrail")
		{
			gameObject.transform.position = player2.transform.position;
		}
	}
}
