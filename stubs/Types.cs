// Stand-in for the Unity engine's values, physics queries, animator, input, audio, prefs and UI:
// only the members that the game's scripts call. No physics engine, renderer or sound output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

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
	}

	public struct Quaternion
	{
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public Collision2D(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; private set; }
	}

	public class Collider : Behaviour
	{
	}

	/// <summary>
	/// A box that a ray hits where it passes within half its size of the box's position.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// A ray straight into the screen from its origin.
	/// </summary>
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the first active 3D box collider under the ray's screen point.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			hitInfo.collider = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>()).FirstOrDefault(box => box != null && box.enabled
				&& Math.Abs(ray.origin.x - box.transform.position.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - box.transform.position.y) <= box.size.y / 2);
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string name;

		internal AnimatorStateInfo(string name, float normalizedTime)
		{
			this.name = name;
			this.normalizedTime = normalizedTime;
		}

		public float normalizedTime { get; private set; }

		public int nameHash
		{
			get { return name.GetHashCode(); }
		}

		public bool IsName(string stateName)
		{
			return name == stateName;
		}
	}

	/// <summary>
	/// In the state that the controller names for its int parameter, with the seconds spent there
	/// times speed; never in transition.
	/// </summary>
	public class Animator : Behaviour
	{
		int state;
		internal float seconds;

		public float speed = 1;
		public Dictionary<int, (string name, float length)> controller = new Dictionary<int, (string name, float length)>();

		public void SetInteger(string parameter, int value)
		{
			if (value != state)
			{
				state = value;
				seconds = 0;
			}
		}

		public bool IsInTransition(int layerIndex)
		{
			return false;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			(string name, float length) clip;
			if (!controller.TryGetValue(state, out clip))
			{
				clip = ("", 1);
			}
			return new AnimatorStateInfo(clip.name, seconds / clip.length);
		}

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
		{
			return GetCurrentAnimatorStateInfo(layerIndex);
		}
	}

	public enum KeyCode
	{
		Mouse0 = 323
	}

	public static class Input
	{
		internal static bool mouseDown;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Mouse0 && mouseDown;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// Keeps its keys in a file in the working folder, written at each change.
	/// </summary>
	public static class PlayerPrefs
	{
		const string path = "playerprefs.txt";
		static Dictionary<string, string> keys;

		static Dictionary<string, string> Keys
		{
			get
			{
				if (keys == null)
				{
					keys = File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
				}
				return keys;
			}
		}

		static void Set(string key, IFormattable value)
		{
			Keys[key] = value.ToString(null, CultureInfo.InvariantCulture);
			File.WriteAllLines(path, Keys.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static bool HasKey(string key)
		{
			return Keys.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return HasKey(key) && int.TryParse(Keys[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static float GetFloat(string key)
		{
			float value;
			return HasKey(key) && float.TryParse(Keys[key], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static void DeleteAll()
		{
			Keys.Clear();
			File.Delete(path);
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Keeps what it is told to play; nothing is heard, and a clip plays until it is stopped.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public float minDistance = 1;
		public float maxDistance = 500;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public class SliderEvent
		{
			readonly List<Action<float>> listeners = new List<Action<float>>();

			public void AddListener(Action<float> listener)
			{
				listeners.Add(listener);
			}

			internal void Invoke(float value)
			{
				listeners.ForEach(listener => listener(value));
			}
		}

		float sliderValue;

		public SliderEvent onValueChanged = new SliderEvent();

		/// <summary>
		/// Tells the listeners when the value changes.
		/// </summary>
		public float value
		{
			get { return sliderValue; }
			set
			{
				if (sliderValue != value)
				{
					sliderValue = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
