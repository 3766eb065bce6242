/*
 * Moves one of two tagged spark particle objects to a hit position and emits 7 particles there.
 */
using UnityEngine;

public class SparkManagerScript : MonoBehaviour
{
	public GameObject p1Spark;
	public GameObject p2Spark;

	// Use this for initialization
	void Start ()
	{
		p1Spark = GameObject.FindWithTag("P1SparkParticle");
		p2Spark = GameObject.FindWithTag("P2SparkParticle");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void SpawnSpark(Vector3 pos, bool isP1Bullet)
	{
		// When isP1Bullet is false, player 2's spark object is used.
		if (isP1Bullet)
		{
			p1Spark.transform.position = pos;
			p1Spark.GetComponent<ParticleSystem>().Emit(7);
		}
		else
		{
			p2Spark.transform.position = pos;
			p2Spark.GetComponent<ParticleSystem>().Emit(7);
		}
	}
}
