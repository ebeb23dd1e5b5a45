// Stand-in for UnityEngine's built-in components and assets (colliders, rigidbody, audio, animation, particles, renderers, camera): plain values, no renderer, sound or physics solver.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }

	/// <summary>What a collision message carries: the other object's parts.</summary>
	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Vector3 relativeVelocity = Vector3.zero;
	}

	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126 }

	/// <summary>Keeps its values; nothing integrates them.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero, angularVelocity = Vector3.zero;
		public bool useGravity = true, isKinematic, freezeRotation;
		public RigidbodyConstraints constraints;
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	/// <summary>A sound without art.</summary>
	public class AudioClip : Object { }

	public class AudioListener : Behaviour { }

	/// <summary>Plays nothing; keeps what it was told.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		bool playing;
		/// <summary>A blank clip plays for zero seconds, so only a looping clip keeps playing.</summary>
		public bool isPlaying { get { return playing && loop && clip != null; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip c) { }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	/// <summary>A clip without art; it carries the events its asset would hold.</summary>
	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}
	public class AnimationEvent { public string functionName; }

	/// <summary>A clip without art: it lasts zero seconds.</summary>
	public class AnimationState
	{
		public float time, speed = 1;
		public float length { get { return 0; } }
		public int layer;
		public WrapMode wrapMode;
		public void AddMixingTransform(Transform mix) { }
	}

	/// <summary>Every named clip exists as a blank one; playing it ends at once, so an added clip's events are sent to the object in the frame's animation step.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public void AddClip(AnimationClip c, string newName) { clips[newName] = c; }
		string Fire(string name)
		{
			AnimationClip c;
			if (clips.TryGetValue(name, out c)) foreach (AnimationEvent e in c.events) Engine.Schedule(0, () => Engine.Send(gameObject, e.functionName, null, false));
			return name;
		}
		public WrapMode wrapMode;
		public AnimationClip clip;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		bool looping;
		/// <summary>A blank clip ends at once; only a looping default clip goes on until stopped.</summary>
		public bool isPlaying { get { return looping; } }
		public bool IsPlaying(string name) { return false; }
		public bool Play() { looping = clip != null && wrapMode == WrapMode.Loop; return clip != null; }
		public bool Play(string name) { Fire(name); return true; }
		public void CrossFade(string name) { Fire(name); }
		public void CrossFade(string name, float fadeLength) { Fire(name); }
		public void Blend(string name) { Fire(name); }
		public void Blend(string name, float targetWeight, float fadeLength) { Fire(name); }
		public AnimationState PlayQueued(string name) { return this[Fire(name)]; }
		public AnimationState PlayQueued(string name, QueueMode queue) { return this[Fire(name)]; }
		public AnimationState CrossFadeQueued(string name) { return this[Fire(name)]; }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue) { return this[Fire(name)]; }
		public void Stop() { looping = false; }
		public void Stop(string name) { }
		public void Rewind() { }
		public void Sample() { }
	}

	/// <summary>Emits nothing that is drawn; keeps whether it plays.</summary>
	public class ParticleSystem : Component
	{
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Clear() { }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }

	/// <summary>Nothing draws, so a shader property set on it goes nowhere.</summary>
	public class Material : Object
	{
		public void SetColor(string property, Color c) { }
		public void SetVector(string property, Vector4 v) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material materialValue;
		public Material material { get { return materialValue ?? (materialValue = new Material()); } set { materialValue = value; } }
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; public Transform[] bones = new Transform[0]; public bool updateWhenOffscreen; }

	public class Mesh : Object { }
	public class MeshFilter : Component { public Mesh mesh = new Mesh(); }

	public class Light : Behaviour { }

	/// <summary>Draws nothing; maps viewport points with a view the size of the screen.</summary>
	public class Camera : Behaviour
	{
		public float aspect = 4f / 3f;
		public RenderTexture targetTexture;
		public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 d = p - transform.position; return new Vector3(d.x / Screen.width + 0.5f, d.y / Screen.height + 0.5f, d.z); }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return transform.position + new Vector3((p.x - 0.5f) * Screen.width, (p.y - 0.5f) * Screen.height, p.z); }
		public void Render() { }
	}
}
