// A plain stand-in for Unity's audio, particle, rendering, animation and 2D collider components:
// only what the scripts under src/ call. Nothing is drawn or heard; each component records what it
// was asked to do, so the start program can print it and tests can check it.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;

		/// <summary>Logs the clip's name in Engine.sounds.</summary>
		public void Play() { Engine.sounds.Add(clip?.name); }
	}

	public class ParticleSystem : Component
	{
		public int particleCount;
		public bool isPaused;

		public void Emit(int count) { particleCount += count; }
		public void Pause() { isPaused = true; }
		public void Play() { isPaused = false; }
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		Material ownMaterial;

		/// <summary>Each renderer gets its own material on first use, as in Unity.</summary>
		public Material material => ownMaterial ??= new Material();
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	/// <summary>
	/// Records the state last played. It may carry one animation event: eventFunction is sent to its
	/// object's scripts once eventTime seconds have passed since the object started.
	/// </summary>
	public class Animator : Behaviour
	{
		public string currentState;
		public string eventFunction;
		public float eventTime;
		internal float time;

		public void Play(string stateName) { currentState = stateName; }
	}

	public class Collider2D : Behaviour
	{
	}

	/// <summary>A trigger box of size around its object's position plus offset.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}
}
