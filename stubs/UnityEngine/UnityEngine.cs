// A plain stand-in for the Unity 4 engine, which can't be had here: only the types and members
// that src/ calls and the start needs, doing plain work. No physics, rendering or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		internal N.Vector3 N { get { return new N.Vector3(x, y, z); } }
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }
	}

	public enum Space { World, Self }

	public class Object
	{
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = ((Component)original).gameObject, copy = new GameObject();
			copy.tag = source.tag;
			var map = new Dictionary<object, object> { { source, copy } };
			foreach (Component c in source.components)
				map[c] = c.MemberwiseClone();
			copy.components = source.components.Select(c => (Component)map[c]).ToList();
			foreach (Component c in copy.components)
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.ContainsKey(o))
							f.SetValue(c, map[o]);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (Object)map[original];
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		internal List<Component> components = new List<Component>();

		public GameObject()
		{
			activeSelf = true;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
		}

		/// <summary>
		/// A missing method is skipped silently here, while Unity's SendMessage by default logs an
		/// error when no script on the object receives the message.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// A plain field here, so setting it moves nothing along with the parent, unlike Unity,
		/// where a child follows its parent's position and rotation.
		/// </summary>
		public Transform parent;

		/// <summary>
		/// relativeTo is ignored and the move is always added in world axes, while Unity with
		/// Space.Self moves along the object's own rotated axes.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			const float rad = MathF.PI / 180;
			N.Quaternion turn = N.Quaternion.CreateFromYawPitchRoll(eulerAngles.y * rad, eulerAngles.x * rad, eulerAngles.z * rad);
			rotation.q = relativeTo == Space.World ? turn * rotation.q : rotation.q * turn;
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			N.Vector3 v = N.Vector3.Transform(direction.N, rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(Tuple.Create(Engine.now + time, this, methodName));
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing reads these fields: velocity never moves the object, and gravity and drag have
		/// no effect, unlike Unity's physics.
		/// </summary>
		public Vector3 velocity;
		public bool useGravity = true;
		public float drag;
	}

	public class Collider : Component { }
	public class Renderer : Component { public bool enabled = true; }
	public class AudioClip : Object { }
	/// <summary>
	/// isPlaying stays true once set, since no clip plays; in Unity it turns false when the sound
	/// ends.
	/// </summary>
	public class AudioSource : Component { public bool isPlaying; public void Play() { isPlaying = true; } }
	public class GUIText : Component { public string text = ""; }

	public class AnimationState
	{
		public float speed = 1, time, length;
		internal bool playing;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		// A state is made when a clip is first named; the first one named is the clip this holds.
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		public void Play() { Play(states.Keys.First()); }

		public void Play(string name)
		{
			foreach (AnimationState s in states.Values)
				s.playing = false;
			this[name].playing = true;
		}

		public void Stop() { foreach (string name in states.Keys) Stop(name); }
		public void Stop(string name) { this[name].playing = false; this[name].time = 0; }

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing))
			{
				s.time += s.speed * deltaTime;
				if (s.time < 0 || s.time > s.length)
				{
					s.playing = false;
					s.time = 0;
				}
			}
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// Keys by name and mouse buttons by number that the start holds down.
		public static readonly HashSet<object> held = new HashSet<object>();
		internal static HashSet<object> lastFrame = new HashSet<object>();

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return held.Contains(name) && !lastFrame.Contains(name); }
		public static bool GetMouseButton(int button) { return held.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return held.Contains(button) && !lastFrame.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return !held.Contains(button) && lastFrame.Contains(button); }
	}

	public static class Time
	{
		/// <summary>
		/// realtimeSinceStartup is the sum of the frame times passed to Step here, not wall-clock
		/// time as in Unity.
		/// </summary>
		public static float deltaTime, realtimeSinceStartup;
	}

	public static class Screen { public static bool showCursor = true; }
	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public static class Application
	{
		public static int loadedLevel;
		internal static int? levelToLoad;
		public static void LoadLevel(int index) { levelToLoad = index; }
	}

	// The Unity player's frame loop, run by the start.
	public static class Engine
	{
		// Builds a level's scene, as the editor's scene files would; the start sets it.
		public static Action<int> SceneBuilder;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Tuple<double, MonoBehaviour, string>> invokes = new List<Tuple<double, MonoBehaviour, string>>();
		internal static double now;

		// Empties the scene and builds that level.
		public static void Load(int level)
		{
			scene.Clear();
			invokes.Clear();
			Application.loadedLevel = level;
			Application.levelToLoad = null;
			SceneBuilder(level);
		}

		public static void Step(float deltaTime)
		{
			now += deltaTime;
			Time.deltaTime = deltaTime;
			Time.realtimeSinceStartup = (float)now;
			List<MonoBehaviour> behaviours = scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours)
				Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in behaviours)
				Call(b, "Update");
			foreach (GameObject g in scene.Where(g => g.activeSelf))
				g.GetComponent<Animation>()?.Advance(deltaTime);
			foreach (var due in invokes.Where(i => i.Item1 <= now).ToList())
			{
				invokes.Remove(due);
				Call(due.Item2, due.Item3);
			}
			Input.lastFrame = new HashSet<object>(Input.held);
			if (Application.levelToLoad.HasValue)
				Load(Application.levelToLoad.Value);
		}

		internal static void Call(MonoBehaviour b, string methodName, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
		}
	}
}
