// Stand-in for the Unity engine, not the engine itself: the members that src/, the example and the
// tests call, written from those callers, so that the scripts build and run here. One scene; the
// host runs its frames with Engine.Step. What a device or the store would do is a line on stdout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the stand-in: the one scene, the frame loop and the running coroutines.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();

		private static List<Routine> routines = new List<Routine>();

		private static int frame;

		private static float time;

		/// <summary>
		/// Set by Application.Quit, for the host to end.
		/// </summary>
		public static bool quit;

		/// <summary>
		/// Takes every object out of the scene; their coroutines end with them.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject gameObject in scene.ToArray())
			{
				Remove(gameObject);
			}
			routines.Clear();
		}

		/// <summary>
		/// Runs one frame of deltaTime seconds on the active objects: Start once before the first
		/// Update, Update, the coroutines that are due, then LateUpdate.
		/// </summary>
		public static void Step(float deltaTime)
		{
			frame++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> behaviours = scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Call(behaviour, "Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner && routine.frame < frame && time >= routine.at)
				{
					Resume(routine);
				}
			}
			routines.RemoveAll(r => r.done || !r.owner);
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Call(behaviour, "LateUpdate");
			}
		}

		internal static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			gameObject.components.ForEach(c => c.destroyed = true);
			scene.Remove(gameObject);
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			Resume(routine);
			if (!routine.done)
			{
				routines.Add(routine);
			}
		}

		private static void Resume(Routine routine)
		{
			routine.done = !routine.body.MoveNext();
			WaitForSeconds wait = routine.done ? null : routine.body.Current as WaitForSeconds;
			routine.frame = frame;
			routine.at = time + (wait == null ? 0 : wait.seconds);
		}

		private static void Call(MonoBehaviour behaviour, string name)
		{
			MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			if (method != null && behaviour && behaviour.gameObject.activeSelf)
			{
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		/// <summary>
		/// A running coroutine: its owner, where it stands, and when it resumes.
		/// </summary>
		private class Routine
		{
			public MonoBehaviour owner;

			public IEnumerator body;

			public int frame;

			public float at;

			public bool done;
		}
	}

	/// <summary>
	/// Base of scene objects and components; converts to false when null or destroyed.
	/// </summary>
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// An active clone of a GameObject, with its name and tag, in the scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(original.name);
			clone.tag = ((GameObject)original).tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			Engine.Remove((GameObject)obj);
		}
	}

	/// <summary>
	/// An object of the scene, with its components; only active ones are found or run.
	/// </summary>
	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public Transform transform { get; private set; }

		public GUIText guiText => components.OfType<GUIText>().FirstOrDefault();

		public AudioSource audio => components.OfType<AudioSource>().FirstOrDefault();

		public Camera camera => components.OfType<Camera>().FirstOrDefault();

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}

		public virtual T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public virtual void SetActiveRecursively(bool state)
		{
			activeSelf = state;
		}

		/// <summary>
		/// Calls the public method of that name on this object's behaviours, as a coroutine when it
		/// returns IEnumerator.
		/// </summary>
		public virtual void SendMessage(string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, Type.EmptyTypes);
				if (method != null && method.DeclaringType.IsSubclassOf(typeof(MonoBehaviour)))
				{
					received = true;
					if (method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator routine)
					{
						behaviour.StartCoroutine(routine);
					}
				}
			}
			if (!received)
			{
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	/// <summary>
	/// A part attached to a GameObject.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;
	}

	/// <summary>
	/// Base of the scripts; the frame loop calls their Start, Update and LateUpdate by name.
	/// </summary>
	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the frame loop resumes it after that.
		/// </summary>
		public virtual void StartCoroutine(IEnumerator routine)
		{
			Engine.Start(this, routine);
		}

		public virtual void StartCoroutine_Auto(IEnumerator routine)
		{
			Engine.Start(this, routine);
		}
	}

	/// <summary>
	/// Position and rotation of an object.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation;

		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 forward => rotation * Vector3.forward;

		/// <summary>
		/// Moves by translation in this object's own space.
		/// </summary>
		public virtual void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		/// <summary>
		/// Turns this object so that its forward points at the target, with no roll.
		/// </summary>
		public virtual void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double yaw = Math.Atan2(d.x, d.z);
			double pitch = Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler((float)(pitch * Mathf.Rad2Deg), (float)(yaw * Mathf.Rad2Deg), 0);
		}
	}

	/// <summary>
	/// A perspective camera at its object's transform.
	/// </summary>
	public class Camera : Component
	{
		/// <summary>
		/// A perspective camera of 60 degrees of field of view; screen (0, 0) is the bottom left and
		/// z the depth in front of the camera.
		/// </summary>
		public virtual Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float half = position.z * (float)Math.Tan(30 / Mathf.Rad2Deg);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * half * aspect, (position.y / Screen.height * 2 - 1) * half, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	/// <summary>
	/// A text label, with nothing drawn.
	/// </summary>
	public class GUIText : Component
	{
		public string text;
	}

	/// <summary>
	/// A sound, written as one line when played.
	/// </summary>
	public class AudioSource : Component
	{
		public virtual void Play()
		{
			Console.WriteLine("AudioSource.Play: " + gameObject.name);
		}
	}

	/// <summary>
	/// A GUI style, with nothing in it.
	/// </summary>
	public class GUISkin : Object
	{
	}

	/// <summary>
	/// Where the editor lists a component; nothing reads it here.
	/// </summary>
	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName)
		{
		}
	}

	/// <summary>
	/// Yielded by a coroutine to resume that many seconds of game time later.
	/// </summary>
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A point or direction in space.
	/// </summary>
	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>
	/// Held as Euler angles in degrees, applied z, then x, then y.
	/// </summary>
	public struct Quaternion
	{
		private float x;

		private float y;

		private float z;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { x = x, y = y, z = z };
		}

		public Vector3 eulerAngles => new Vector3(Wrap(x), Wrap(y), Wrap(z));

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			double a = rotation.z / Mathf.Rad2Deg, b = rotation.x / Mathf.Rad2Deg, c = rotation.y / Mathf.Rad2Deg;
			double x = point.x * Math.Cos(a) - point.y * Math.Sin(a), y = point.x * Math.Sin(a) + point.y * Math.Cos(a);
			double z = y * Math.Sin(b) + point.z * Math.Cos(b);
			y = y * Math.Cos(b) - point.z * Math.Sin(b);
			return new Vector3((float)(x * Math.Cos(c) + z * Math.Sin(c)), (float)y, (float)(z * Math.Cos(c) - x * Math.Sin(c)));
		}

		private static float Wrap(float angle)
		{
			return (angle % 360 + 360) % 360;
		}
	}

	/// <summary>
	/// Float math of the scripts.
	/// </summary>
	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		/// <summary>
		/// Like Lerp, but the short way round 360 degrees.
		/// </summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
		}
	}

	/// <summary>
	/// The length of the current frame, set by the frame loop.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The screen size in pixels; the host may set it.
	/// </summary>
	public static class Screen
	{
		public static int width = 800;

		public static int height = 480;
	}

	/// <summary>
	/// Random whole numbers.
	/// </summary>
	public static class Random
	{
		private static System.Random source = new System.Random();

		/// <summary>
		/// A whole number from min up to, but not including, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}
	}

	/// <summary>
	/// Stored values, one key=value a line in PlayerPrefs.txt in the working folder.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		private static Dictionary<string, int> Read()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => int.Parse(l.Split('=')[1])) : new Dictionary<string, int>();
		}
	}

	/// <summary>
	/// Addresses, quitting and level loads, written as one line each.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}

		/// <summary>
		/// Empties the scene and keeps the name, for the host to build that level.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Console.WriteLine("Application.LoadLevel: " + name);
			Engine.Clear();
			loadedLevelName = name;
		}
	}

	/// <summary>
	/// The phone's activity indicator, written as one line.
	/// </summary>
	public static class Handheld
	{
		public static void StartActivityIndicator()
		{
			Console.WriteLine("Handheld.StartActivityIndicator");
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>
	/// The UnityScript array; the scripts only construct it.
	/// </summary>
	public class Array
	{
	}
}
