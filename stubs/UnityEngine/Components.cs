// Stand-in for UnityEngine's built-in components and assets (colliders, rigidbody, audio, animation, particles, renderers, camera): plain values, no renderer, sound or physics solver.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class BoxCollider : Collider { public Vector3 center = Vector3.zero, size = Vector3.one; }
	public class SphereCollider : Collider { public Vector3 center = Vector3.zero; public float radius = 0.5f; }
	public class CapsuleCollider : Collider { public Vector3 center = Vector3.zero; public float radius = 0.5f, height = 2; }
	public class MeshCollider : Collider { }
	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}

	/// <summary>What a collision message carries: the other object's parts.</summary>
	public class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
			contacts = new[] { new ContactPoint { point = other.transform.position, normal = Vector3.up, otherCollider = other.GetComponent<Collider>() } };
		}
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity = Vector3.zero;
	}

	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126 }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	/// <summary>Keeps its values; nothing integrates them.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero, angularVelocity = Vector3.zero;
		public bool useGravity = true, isKinematic, freezeRotation, detectCollisions = true;
		public float mass = 1, drag, angularDrag = 0.05f;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.VelocityChange || mode == ForceMode.Impulse ? force / (mode == ForceMode.Impulse ? mass : 1) : force * Time.fixedDeltaTime / (mode == ForceMode.Force ? mass : 1); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddTorque(Vector3 torque) { }
		public void MovePosition(Vector3 p) { position = p; }
		public void MoveRotation(Quaternion r) { rotation = r; }
		public void Sleep() { velocity = angularVelocity = Vector3.zero; }
		public void WakeUp() { }
	}

	/// <summary>A sound without art: its length is zero.</summary>
	public class AudioClip : Object
	{
		public float length { get { return 0; } }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
		public static bool pause;
	}

	/// <summary>Plays nothing; keeps what it was told, and what it last played.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, time, minDistance = 1, maxDistance = 500, panLevel = 1, pan;
		public bool loop, mute, playOnAwake = true, ignoreListenerVolume, ignoreListenerPause, bypassEffects;
		public int priority = 128;
		bool playing;
		public AudioClip lastPlayed;
		/// <summary>A blank clip plays for zero seconds, so only a looping clip keeps playing.</summary>
		public bool isPlaying { get { return playing && loop && clip != null; } }
		public void Play() { playing = true; lastPlayed = clip; }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip c) { lastPlayed = c; }
		public void PlayOneShot(AudioClip c, float volumeScale) { lastPlayed = c; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public class AnimationClip : Object
	{
		public float length { get { return 0; } }
		public WrapMode wrapMode;
	}

	/// <summary>A clip without art: it lasts zero seconds.</summary>
	public class AnimationState
	{
		public string name;
		public float time, normalizedTime, speed = 1, weight = 1, normalizedSpeed = 1;
		public float length { get { return 0; } }
		public bool enabled;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public AnimationClip clip;
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
	}

	/// <summary>Every named clip exists as a blank one; playing it ends at once.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true, animatePhysics;
		public string lastPlayed;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool isPlaying { get { return false; } }
		public bool IsPlaying(string name) { return false; }
		public bool Play() { return true; }
		public bool Play(string name) { lastPlayed = name; return true; }
		public bool Play(string name, PlayMode mode) { return Play(name); }
		public bool Play(PlayMode mode) { return true; }
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name); }
		public void Blend(string name) { Play(name); }
		public void Blend(string name, float targetWeight) { Play(name); }
		public void Blend(string name, float targetWeight, float fadeLength) { Play(name); }
		public AnimationState PlayQueued(string name) { Play(name); return this[name]; }
		public AnimationState PlayQueued(string name, QueueMode queue) { Play(name); return this[name]; }
		public AnimationState PlayQueued(string name, QueueMode queue, PlayMode mode) { Play(name); return this[name]; }
		public AnimationState CrossFadeQueued(string name) { Play(name); return this[name]; }
		public AnimationState CrossFadeQueued(string name, float fadeLength) { Play(name); return this[name]; }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue) { Play(name); return this[name]; }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue, PlayMode mode) { Play(name); return this[name]; }
		public void Stop() { }
		public void Stop(string name) { }
		public void Rewind() { }
		public void Rewind(string name) { }
		public void Sample() { }
		public AnimationClip GetClip(string name) { return this[name].clip; }
		public void AddClip(AnimationClip c, string name) { this[name].clip = c; }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}

	/// <summary>Emits nothing that is drawn; keeps its settings and whether it plays.</summary>
	public class ParticleSystem : Component
	{
		bool playing;
		public bool enableEmission = true, loop = true, playOnAwake = true;
		public float emissionRate, startSpeed, startSize = 1, startLifetime = 1, playbackSpeed = 1, startDelay, duration = 1, gravityModifier, time;
		public Color startColor = Color.white;
		public int particleCount;
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public void Play() { playing = true; }
		public void Play(bool withChildren) { playing = true; }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { particleCount = 0; }
		public void Clear(bool withChildren) { particleCount = 0; }
		public void Emit(int count) { particleCount += count; }
		public bool IsAlive() { return playing; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Texture { }

	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		public int renderQueue;
		public Material(Material source) { if (source != null) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; } }
		public Material(Shader shader) { this.shader = shader; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string property, Color c) { values[property] = c; }
		public Color GetColor(string property) { object v; return values.TryGetValue(property, out v) ? (Color)v : Color.white; }
		public void SetVector(string property, Vector4 v) { values[property] = v; }
		public Vector4 GetVector(string property) { object v; return values.TryGetValue(property, out v) ? (Vector4)v : Vector4.zero; }
		public void SetFloat(string property, float f) { values[property] = f; }
		public float GetFloat(string property) { object v; return values.TryGetValue(property, out v) ? (float)v : 0; }
		public void SetTexture(string property, Texture t) { values[property] = t; }
		public void SetTextureOffset(string property, Vector2 offset) { values[property + "Offset"] = offset; }
		public bool HasProperty(string property) { return true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true, castShadows, receiveShadows;
		Material materialValue;
		public Material material { get { return materialValue ?? (materialValue = new Material((Shader)null)); } set { materialValue = value; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public bool isVisible { get { return enabled; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; public Transform[] bones = new Transform[0]; public bool updateWhenOffscreen; }
	public class LineRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time; }
	public class ParticleRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
		public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; }
	}
	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public enum LightType { Spot, Directional, Point }
	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1, range = 10, spotAngle = 30;
		public LightType type = LightType.Point;
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	/// <summary>Draws nothing; maps points with an orthographic view the size of the screen.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 384, nearClipPlane = 0.3f, farClipPlane = 1000, depth, aspect = 4f / 3f;
		public bool orthographic;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public RenderTexture targetTexture;
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 d = p - transform.position; return new Vector3(d.x + Screen.width / 2f, d.y + Screen.height / 2f, d.z); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.position + new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z); }
		public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
		public void Render() { }
	}
}
