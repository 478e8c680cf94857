// Stands in for Unity: only what the game's scripts call, in the simplest way. Positions follow the
// parent; rotations are each transform's own yaw and pitch; colliders are spheres.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;
	internal bool destroyed;

	/// <summary>
	/// Destruction is immediate here: the object is flagged and leaves the scene list at once,
	/// whereas Unity destroys it only after the current Update loop.
	/// </summary>
	public static void Destroy(Object o) {
		o.destroyed = true;
		if (o is GameObject g) {
			g.active = false;
			GameObject.scene.Remove(g);
		}
	}

	public static implicit operator bool(Object o) => o != null && !o.destroyed;
}

public class GameObject : Object {
	internal static List<GameObject> scene = new();
	internal List<Component> parts = new();
	private bool isActive = true;
	public string tag = "Untagged";
	public Transform transform;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		scene.Add(this);
	}

	public bool active {
		get => isActive;
		set {
			if (isActive == value) return;
			isActive = value;
			// Deactivating clears the behaviours' coroutines but calls no OnDisable, whereas Unity
			// calls OnDisable as well as stopping them.
			foreach (var b in parts.OfType<MonoBehaviour>()) {
				if (value) b.Call("OnEnable"); else b.routines.Clear();
			}
		}
	}

	public T AddComponent<T>() where T : Component, new() {
		var c = new T { gameObject = this, name = name };
		parts.Add(c);
		return c;
	}

	public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
	public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	/// <summary>
	/// A tag with no object gives an empty array here, while Unity throws for a tag that is not
	/// defined in its tag list.
	/// </summary>
	public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.active && g.tag == tag).ToArray();
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class Coroutine {
	internal IEnumerator routine;
	internal float due;
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class MonoBehaviour : Behaviour {
	internal List<Coroutine> routines = new();
	internal bool started;

	public Coroutine StartCoroutine(IEnumerator routine) {
		var c = new Coroutine { routine = routine };
		Step(c);
		return c;
	}

	internal void Step(Coroutine c) {
		routines.Remove(c);
		if (c.routine.MoveNext()) {
			c.due = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(c);
		}
	}

	internal void Call(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public static class Engine {
	// One frame of the engine's loop; pressed and released keys count in the next frame only.
	public static void Frame(float seconds) {
		Time.deltaTime = seconds * Time.timeScale;
		Time.time += Time.deltaTime;
		foreach (var message in new[] { "Start", "FixedUpdate", "Update", "", "OnGUI" }) {
			if (message == "OnGUI") GUI.drawn.Clear();
			foreach (var b in GameObject.scene.SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToList()) {
				if (!b.gameObject.active || !b.enabled) continue;
				if (message == "") {
					foreach (var c in b.routines.ToList()) {
						if (c.due <= Time.time && b.routines.Contains(c)) b.Step(c);
					}
				} else if (b.started != (message == "Start")) {
					b.started = true;
					b.Call(message);
				}
			}
		}
		Input.keys.Clear();
	}
}

public enum KeyCode { E, Tab, Escape, Mouse0 }

public static class Input {
	internal static HashSet<(KeyCode, bool)> keys = new();
	public static void Press(KeyCode key) => keys.Add((key, true));
	public static void Release(KeyCode key) => keys.Add((key, false));
	public static bool GetKeyDown(KeyCode key) => keys.Contains((key, true));
	public static bool GetKeyUp(KeyCode key) => keys.Contains((key, false));
}

public static class Time {
	public static float time, deltaTime, timeScale = 1;
}

public static class Mathf {
	public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
}

public static class Random {
	private static System.Random random = new System.Random();
	public static int Range(int min, int max) => random.Next(min, max);
}

public static class Application {
	public static string loadedLevelName;

	public static void LoadLevel(string name) {
		// Old objects are only dropped from the list, not destroyed, so references to them still
		// test true, unlike Unity, where loading a level destroys them.
		GameObject.scene.Clear();
		loadedLevelName = name;
	}
}

public class Transform : Component {
	private Vector3 local;
	private Transform parentTransform;
	public Vector3 eulerAngles;

	public Transform parent {
		get => parentTransform;
		set {
			var world = position;
			parentTransform = value;
			position = world;
		}
	}

	public Transform root => parent == null ? this : parent.root;
	public Vector3 position {
		get => parent == null ? local : parent.position + local;
		set => local = parent == null ? value : value - parent.position;
	}
	public Vector3 forward => TransformDirection(Vector3.forward);
	public Vector3 up => TransformDirection(Vector3.up);

	public Vector3 TransformDirection(Vector3 v) {
		float pitch = eulerAngles.x * MathF.PI / 180, yaw = eulerAngles.y * MathF.PI / 180;
		v = new Vector3(v.x, v.y * MathF.Cos(pitch) - v.z * MathF.Sin(pitch), v.y * MathF.Sin(pitch) + v.z * MathF.Cos(pitch));
		return new Vector3(v.x * MathF.Cos(yaw) + v.z * MathF.Sin(yaw), v.y, v.z * MathF.Cos(yaw) - v.x * MathF.Sin(yaw));
	}

	public void Rotate(float x, float y, float z) => eulerAngles = eulerAngles + new Vector3(x, y, z);

	public void LookAt(Transform target) {
		var d = target.position - position;
		eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI);
	}
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	public static Vector3 operator /(Vector3 a, float f) => a * (1 / f);
	public static float Distance(Vector3 a, Vector3 b) => (a - b).Length;
	internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	internal float Length => MathF.Sqrt(Dot(this, this));
	internal Vector3 Unit => Length > 0 ? this / Length : this;
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public struct RaycastHit {
	public Collider collider;
}

public class Collider : Component { }

public class SphereCollider : Collider {
	public float radius = 0.5f;
}

public static class Physics {
	public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Raycast(ray.origin, ray.direction, out hit, maxDistance);

	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
		hit = new RaycastHit();
		foreach (var s in Spheres()) {
			var c = s.transform.position - origin;
			float along = Vector3.Dot(c, direction.Unit), inside = s.radius * s.radius - Vector3.Dot(c, c) + along * along;
			float enter = along - MathF.Sqrt(inside);
			if (c.Length >= s.radius && inside >= 0 && enter >= 0 && enter <= maxDistance) {
				maxDistance = enter;
				hit.collider = s;
			}
		}
		return hit.collider != null;
	}

	/// <summary>
	/// layerMask is ignored, so every active sphere collider can be returned, unlike Unity, which
	/// filters hits by layer.
	/// </summary>
	public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask) {
		var d = direction.Unit;
		return Spheres().Where(s => Vector3.Distance(s.transform.position, origin + d * Math.Clamp(Vector3.Dot(s.transform.position - origin, d), 0, maxDistance)) <= radius + s.radius)
			.Select(s => new RaycastHit { collider = s }).ToArray();
	}

	private static IEnumerable<SphereCollider> Spheres() => GameObject.scene.Where(g => g.active).Select(g => g.GetComponent<SphereCollider>()).Where(s => s != null);
}

public enum ForceMode { Impulse }

public class Rigidbody : Component {
	public bool isKinematic;
	public float mass = 1;
	public Vector3 velocity, angularVelocity;
	/// <summary>
	/// Velocity changes here even on a kinematic body, whereas Unity ignores forces on kinematic
	/// bodies.
	/// </summary>
	public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force / mass;
	public void AddTorque(float x, float y, float z, ForceMode mode) => angularVelocity = angularVelocity + new Vector3(x, y, z) / mass;
}

public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public AudioClip clip, lastOneShot;
	public bool isPlaying;
	public void Play() => isPlaying = true;
	public void Pause() => isPlaying = false;
	public void Stop() => isPlaying = false;
	public void PlayOneShot(AudioClip clip, float volumeScale) => lastOneShot = clip;
}

public static class AudioListener {
	public static float volume = 1;
}

public class Texture : Object {
	public int width, height;
}

public class Texture2D : Texture {
	public Texture2D(int width, int height) { this.width = width; this.height = height; }
}

public class MovieTexture : Texture {
	public AudioClip audioClip;
	public bool loop, isPlaying;
	public void Play() => isPlaying = true;
	public void Pause() => isPlaying = false;
}

public class Material {
	public Texture mainTexture;
}

public class Renderer : Component {
	public Material material = new Material();
}

public struct Rect {
	/// <summary>
	/// The rectangle's values are dropped here, whereas Unity's Rect keeps them.
	/// </summary>
	public Rect(float x, float y, float width, float height) { }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color black => new Color(0, 0, 0, 1);
}

public static class GUI {
	public static Color color;
	public static List<Texture> drawn = new();
	public static void DrawTexture(Rect position, Texture image) => drawn.Add(image);
}

public static class Screen {
	public static int width = 1280, height = 720;
}

public static class RenderSettings {
	public static Color ambientSkyColor, ambientEquatorColor, ambientGroundColor, fogColor;
	public static float reflectionIntensity;
}
