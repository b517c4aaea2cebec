// Stand-in for the Unity engine's built-in components. Each holds the state its Unity name says;
// nothing is rendered, simulated or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	/// <summary>A blank clip: only its length, which a host sets.</summary>
	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>Plays its clip until Stop, or until the clip's length has passed when it has one and does not loop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1;
		bool playing;
		float started;

		public float time => playing ? Engine.realTime - started : 0;
		public bool isPlaying => playing && (loop || clip == null || clip.length <= 0 || time < clip.length);
		public void Play() { playing = true; started = Engine.realTime; }
		public void Stop() { playing = false; }
	}

	public class AudioListener : Behaviour { }

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public bool applyRootMotion = true;
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
	}

	public class AnimationState
	{
		public float length;
	}

	/// <summary>The legacy Animation component: Play makes a clip the playing one.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public bool Play(string name) { playing = name; return true; }
		public bool IsPlaying(string name) => playing == name;
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size;
	}

	public class SphereCollider : Collider { }

	public class MeshCollider : Collider { }

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public void AddForce(Vector3 force) { if (!isKinematic) velocity = velocity + force; }
	}

	/// <summary>Moves its object straight toward the destination at its speed while enabled.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool hasTarget;
		public float speed = 3.5f;
		public Vector3 destination { get => hasTarget ? target : transform.position; set { target = value; hasTarget = true; } }

		internal override void EngineUpdate()
		{
			if (hasTarget) transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		/// <summary>Whether the screen point, in pixels, falls inside pixelInset placed at the transform's
		/// position (0..1 of the screen), as Unity 4 places a GUITexture.</summary>
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(new Vector2(screenPosition.x - transform.position.x * Screen.width,
			screenPosition.y - transform.position.y * Screen.height));
	}
}
