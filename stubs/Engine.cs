// Stand-in for the Unity engine's objects, components, frames and coroutines: only the members that
// the game's scripts call, doing the engine's part and no more. Engine is the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject)
			{
				foreach (Transform child in gameObject.transform)
				{
					Destroy(child.gameObject);
				}
				gameObject.transform.parent = null;
				gameObject.components.ForEach(component => component.destroyed = true);
				Engine.objects.Remove(gameObject);
			}
			// The stub destroys at once and removes the object from the scene list. Unity delays
			// the actual destruction until the end of the current frame.
			obj.destroyed = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return Instantiate(original, (original as GameObject).transform.position, Quaternion.identity);
		}

		/// <summary>
		/// Gives an active clone "NAME(Clone)" of a game object with its components and children, then wakes it.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject clone = Clone(original as GameObject, null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// The stub always activates the clone. Unity gives the clone the original's active
			// state, so an inactive prefab would give an inactive clone.
			clone.SetActive(true);
			return clone as T;
		}

		static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject clone = new GameObject(original.name);
			clone.active = original.active;
			clone.tag = original.tag;
			clone.transform.parent = parent;
			clone.transform.position = original.transform.position;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where(component => !(component is Transform)))
			{
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				copy.awake = false;
				clone.components.Add(copy);
			}
			foreach (Transform child in original.transform)
			{
				Clone(child.gameObject, clone.transform);
			}
			return clone;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake(this);
		}

		public bool CompareTag(string value)
		{
			return tag == value;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls Awake at once, or when the object becomes active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Wake(this);
			return component;
		}

		/// <summary>
		/// Calls the method of that name, public or not, on each of the object's components.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			// The stub ignores components without the method and raises nothing. Unity's
			// SendMessage by default logs an error when no receiver exists.
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName, value);
			}
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool awake;

		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform)
			{
				found = found ?? child.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the routine to its first yield now; the frames resume it after that.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			// A routine started in Start or Update that yields null is resumed again in the same
			// Step, because Resume(false) runs afterwards. In Unity it resumes in the next frame.
			Engine.Advance(new Engine.Coroutine { owner = this, routine = routine });
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The host's side: a fresh scene, taps, and frame steps.
	/// </summary>
	public static class Engine
	{
		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>
		/// Destroys every object and coroutine and puts time and gravity back to zero.
		/// </summary>
		public static void Reset()
		{
			objects.ToList().ForEach(Object.Destroy);
			coroutines.Clear();
			Time.time = 0;
			Physics2D.gravity = new Vector2(0, 0);
		}

		/// <summary>
		/// Presses the mouse at a screen point for the next frame.
		/// </summary>
		public static void Tap(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.mouseDown = true;
		}

		/// <summary>
		/// One frame: Start once and Update on each active behaviour, coroutines, animators, then the
		/// end of the frame.
		/// </summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> behaviours = Live<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start", null);
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b))
			{
				Call(behaviour, "Update", null);
			}
			Resume(false);
			Live<Animator>().ForEach(animator => animator.seconds += deltaTime * animator.speed);
			Input.mouseDown = false;
			Resume(true);
		}

		static List<T> Live<T>() where T : Behaviour
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().Where(b => b.awake && b.enabled).ToList();
		}

		internal static void Wake(GameObject gameObject)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			foreach (Component component in gameObject.components.Where(c => !c.awake).ToList())
			{
				component.awake = true;
				Call(component, "Awake", null);
			}
			foreach (Transform child in gameObject.transform)
			{
				Wake(child.gameObject);
			}
		}

		/// <summary>
		/// Calls a method by name; an exception is logged and the game goes on, as in the engine.
		/// </summary>
		internal static void Call(Component component, string methodName, object value)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException exception)
			{
				Debug.Log(exception.InnerException);
			}
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				// Here a routine stops only when its owner is destroyed. Unity also stops it when
				// the object is deactivated.
				if (!coroutine.owner)
				{
					coroutines.Remove(coroutine);
				}
				else if ((coroutine.routine.Current is WaitForEndOfFrame) == endOfFrame && Time.time >= coroutine.resumeAt)
				{
					Advance(coroutine);
				}
			}
		}

		internal static void Advance(Coroutine coroutine)
		{
			coroutines.Remove(coroutine);
			bool more = false;
			try
			{
				more = coroutine.routine.MoveNext();
			}
			catch (Exception exception)
			{
				Debug.Log(exception);
			}
			if (more)
			{
				WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
				coroutine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
				coroutines.Add(coroutine);
			}
		}
	}
}
