// A plain stand-in for Unity's Vector2, Vector3 and Quaternion: only what the scripts under src/
// call. Rotations in this game are about z only, so a Quaternion keeps just its z angle.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	}

	public struct Quaternion
	{
		float z;

		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { z = z };
		public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(0, 0, a.z + b.z);

		/// <summary>Read back in 0..360, as Unity does.</summary>
		public Vector3 eulerAngles => new Vector3(0, 0, (z % 360 + 360) % 360);
	}
}
