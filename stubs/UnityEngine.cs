// Stand-in for the Unity engine (not rebuilt): a plain replacement of the UnityEngine members that the scripts in
// src/Assets call, so that they build with dotnet and run in the console host in example/. There is no renderer,
// physics or sound: objects keep their state, frames are stepped by the host (Engine.Frame), the screen is measured
// in world units and positions ignore a parent's rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
	}

	public enum KeyCode { Escape }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Only components are handled here: they leave their object's list and are flagged at
		/// once, whereas Unity defers destruction to the end of the frame; a GameObject passed in
		/// is left in the scene.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Component component = obj as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool destroyed;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Coroutines started here keep running after the behaviour is destroyed, unlike Unity,
		/// which stops them along with the destroyed behaviour.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.Resume(new Engine.Routine { routine = (IEnumerator)method.Invoke(this, null) });
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(go => go.name == name);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Exists(c => required.type.IsInstanceOfType(c)))
				{
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>
		/// If no behaviour has the method, nothing happens, whereas Unity's default SendMessage
		/// logs an error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour && !component.destroyed)
				{
					Engine.Call(component, methodName, value);
				}
			}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 kept = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = kept;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class BoxCollider : Component { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// isPlaying stays true until Stop is called, since no clip ever plays out; PlayDelayed
		/// ignores its delay.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera
	{
		public static readonly Camera main = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at one thirtieth of a second, unlike Unity, where it is the measured length of the
		/// last frame.
		/// </summary>
		public const float deltaTime = 1f / 30f;
		public static float time { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		internal static int pendingLevel = -1;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { pendingLevel = index; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this process, unlike Unity, which saves them between
		/// runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>The player's loop, for the host: Loader builds level n; Frame runs one frame.</summary>
	public static class Engine
	{
		internal class Routine
		{
			public IEnumerator routine;
			public float wakeAt;
		}

		static List<Routine> routines = new List<Routine>();
		public static Action<int> Loader;

		internal static void Call(Component target, string methodName, object value = null)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		internal static void Resume(Routine routine)
		{
			routines.Remove(routine);
			if (routine.routine.MoveNext())
			{
				WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
				routine.wakeAt = Time.time + (wait == null ? Time.deltaTime / 2f : wait.seconds);
				routines.Add(routine);
			}
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.scene.ToArray())
			{
				behaviours.AddRange(go.GetComponents<MonoBehaviour>());
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && behaviour.enabled && !behaviour.destroyed)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started && behaviour.enabled && !behaviour.destroyed)
				{
					Call(behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.wakeAt <= Time.time + 0.0001f)
				{
					Resume(routine);
				}
			}
			int level = Application.pendingLevel;
			if (level >= 0)
			{
				Application.pendingLevel = -1;
				GameObject.scene.Clear();
				routines.Clear();
				Application.loadedLevel = level;
				Loader(level);
			}
		}
	}
}
