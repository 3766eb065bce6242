using UnityEngine;

/// <summary>
/// Jitters this transform sideways for shakeDuration seconds, then snaps it to (0, 0, -10).
/// </summary>
public class ScreenShakeScript : MonoBehaviour
{
	public float magnitude;
	public float clamp;
	public bool isShaking;
	public float shakeTimer;
	public float shakeDuration;

	// Use this for initialization
	void Start ()
	{
		clamp = 0.4f;
		magnitude = 0.2f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isShaking)
		{
			// Only x is jittered; the y clamp below only matters if y is already out of range.
			transform.position += new Vector3(Random.Range(-magnitude, magnitude), 0, 0);

			// Keeps the camera within ±0.4 on each axis so the offset can't add up across frames.
			if (transform.position.x < -clamp) transform.position = new Vector3(-clamp, transform.position.y, transform.position.z);
			if (transform.position.x > clamp) transform.position = new Vector3(clamp, transform.position.y, transform.position.z);

			if (transform.position.y < -clamp) transform.position = new Vector3(transform.position.x, -clamp, transform.position.z);
			if (transform.position.y > clamp) transform.position = new Vector3(transform.position.x, clamp, transform.position.z);

			shakeTimer += Time.deltaTime;

			if (shakeTimer >= shakeDuration) {
				isShaking = false;
				shakeTimer = 0.0f;
				// The camera rests at (0, 0, -10), so a shake always ends there, whatever the
				// position before it.
				transform.position = new Vector3(0, 0, -10);
			}
		}
	}

	/// <summary>
	/// A call during a shake replaces the duration but does not reset the timer already counted.
	/// </summary>
	public void ShakeScreen(float duration) {
		shakeDuration = duration;
		isShaking = true;
	}
}
