// Stand-in for Unity's renderers, meshes, sprites, text, particles, audio and colliders: named
// placeholders that keep what the scripts set, so that what the game shows and plays can be printed.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Mesh : Object
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	public enum AudioVelocityUpdateMode
	{
		Auto,
		Fixed
	}

	// Play and Stop print what starts and stops.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, bypassEffects, ignoreListenerVolume;
		public float volume = 1, dopplerLevel = 1;
		public AudioRolloffMode rolloffMode;
		public AudioVelocityUpdateMode velocityUpdateMode;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Host.print ("[audio] " + name + " plays " + (clip != null ? clip.name : "nothing"));
		}

		public void Stop ()
		{
			if (isPlaying)
				Host.print ("[audio] " + name + " stops");
			isPlaying = false;
		}
	}
}
