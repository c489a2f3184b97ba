// Stand-in for the Unity engine (not the engine itself): time, input, prefs, application, audio,
// camera, colliders, animator and particles, with only the members that the scripts call. Plain:
// no rendering, no physics world (a raycast finds nothing, a force moves nothing), no sound output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum KeyCode { A, S, X, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get { return (float)(Engine.scaledFrames / 60); } }
		public static float deltaTime { get { return timeScale / 60; } }
	}

	// The host presses and releases keys, sets the tilt and feeds the touches frame by frame.
	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return pressed.Contains (key); }
		public static void Press (KeyCode key) { held.Add (key); pressed.Add (key); }
		public static void Release (KeyCode key) { held.Remove (key); }
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static int GetInt (string key) { return values.TryGetValue (key, out int v) ? v : 0; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) { Engine.next = name; }
		public static void Quit () { Engine.quit = true; }
		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }
	}

	public class WWW
	{
		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode (s); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine (message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }

	public class ContextMenu : Attribute
	{
		public string menuItem;

		public ContextMenu (string itemName) { menuItem = itemName; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;

		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (); }
		}
	}

	public struct Ray { }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		// There is no physics world, so a ray finds nothing.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit ();
			return false;
		}
	}

	// A plain collider, given to the objects that the runner or a click can touch.
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public int direction = 1;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;

		public void AddForce (Vector3 force, ForceMode mode) { }
	}

	// Handed by the host to OnCollisionEnter.
	public class Collision
	{
		public GameObject gameObject;

		public Collision (GameObject other) { gameObject = other; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public float speed = 1;

		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool v) && v; }
	}

	public class GUIText : Behaviour { }

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// Plays from when it wakes, or is played again, for its duration.
	public class ParticleSystem : Component
	{
		float playedAt;
		public float duration = 1;
		public bool enableEmission = true;

		void Awake () { playedAt = Time.time; }

		ParticleSystem[] Systems (bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem> () : new [] { this }; }

		public void Play (bool withChildren)
		{
			foreach (ParticleSystem p in Systems (withChildren)) p.playedAt = Time.time;
		}

		public bool IsAlive (bool withChildren) { return Systems (withChildren).Any (p => Time.time - p.playedAt < p.duration); }
	}
}
