// A plain stand-in for the Unity engine: objects, components and the scene graph, as far as the scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool _destroyed;

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj._destroyed;
		}

		/// <summary>A destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			return (!a && !b) || (a && ReferenceEquals(a, b));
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

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj)
			{
				Host.ScheduleDestroy(obj, t);
			}
		}

		/// <summary>
		/// Only a GameObject can be copied here: a component given as the original fails the cast.
		/// Unity copies the component's object and returns the copy's component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)Host.Copy((GameObject)(Object)original);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Host._objects.Where(item => item.activeInHierarchy).Select(item => item.GetComponent<T>()).FirstOrDefault(item => item != null);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();

		internal bool _activeSelf = true;

		/// <summary>Set on a tree registered as an asset: out of the scene, it never wakes or updates.</summary>
		internal bool _asset;

		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host._objects.Add(this);
		}

		public bool activeSelf
		{
			get { return _activeSelf; }
		}

		public bool activeInHierarchy
		{
			get { return _activeSelf && !_asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
			{
				return;
			}
			_activeSelf = value;
			if (value)
			{
				// Only Awake runs on activation here; Unity also calls OnEnable on activation and
				// OnDisable on deactivation.
				Host.Wake(this);
				return;
			}
			foreach (var behaviour in Tree().SelectMany(item => item._components.OfType<MonoBehaviour>()))
			{
				behaviour._coroutines.Clear();
			}
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform)
			{
				foreach (var item in child.gameObject.Tree())
				{
					yield return item;
				}
			}
		}

		internal void Attach(Component component)
		{
			component._gameObject = this;
			_components.Add(component);
		}

		public T AddComponent<T>() where T : Component
		{
			var component = (T)Activator.CreateInstance(typeof(T), true);
			Attach(component);
			if (activeInHierarchy && component is MonoBehaviour behaviour)
			{
				Host.Awaken(behaviour);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return _components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return _components.OfType<T>().ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (var item = transform; item != null; item = item.parent)
			{
				var component = item.GetComponent<T>();
				if (component != null)
				{
					return component;
				}
			}
			return default(T);
		}

		/// <summary>The object itself and its active children.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var list = new List<T>(_components.OfType<T>());
			foreach (Transform child in transform)
			{
				if (child.gameObject.activeSelf)
				{
					list.AddRange(child.gameObject.GetComponentsInChildren<T>());
				}
			}
			return list.ToArray();
		}

		public void SendMessage(string methodName, object value)
		{
			// A method name that no script has does nothing here; Unity by default logs an error
			// when a message has no receiver.
			foreach (var behaviour in _components.OfType<MonoBehaviour>().ToArray())
			{
				Host.Call(behaviour, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject
		{
			get { return _gameObject; }
		}

		public Transform transform
		{
			get { return _gameObject.transform; }
		}

		public string tag
		{
			get { return _gameObject.tag; }
		}

		public T GetComponent<T>()
		{
			return _gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return _gameObject.GetComponents<T>();
		}

		public T GetComponentInParent<T>()
		{
			return _gameObject.GetComponentInParent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return _gameObject.GetComponentsInChildren<T>();
		}

		/// <summary>The engine's own work on this component each frame (bodies, sources).</summary>
		internal virtual void Step(float deltaTime)
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken;

		internal bool _started;

		internal readonly List<Coroutine> _coroutines = new List<Coroutine>();

		/// <summary>Runs the routine to its first yield at once.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(routine);
			if (coroutine.MoveNext())
			{
				_coroutines.Add(coroutine);
			}
			return coroutine;
		}
	}

	public sealed class Coroutine
	{
		private readonly IEnumerator _routine;

		private readonly int _startFrame = Host._frameCount;

		private float _wait;

		internal Coroutine(IEnumerator routine)
		{
			_routine = routine;
		}

		internal bool MoveNext()
		{
			if (!_routine.MoveNext())
			{
				return false;
			}
			var wait = _routine.Current as WaitForSeconds;
			_wait = wait == null ? 0f : wait._seconds;
			return true;
		}

		/// <summary>False once the routine has ended.</summary>
		internal bool Step(float deltaTime)
		{
			if (_startFrame == Host._frameCount)
			{
				return true;
			}
			_wait -= deltaTime;
			return _wait > 1e-4f || MoveNext();
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float _seconds;

		public WaitForSeconds(float seconds)
		{
			_seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	/// <summary>World position = the parent's world position + the local position; a parent's rotation and scale are left out.</summary>
	public sealed class Transform : Component, IEnumerable
	{
		internal Transform _parent;

		internal readonly List<Transform> _children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion rotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return _children.Count; }
		}

		/// <summary>Keeps the world position.</summary>
		public void SetParent(Transform parent)
		{
			var worldPosition = position;
			if (_parent != null)
			{
				_parent._children.Remove(this);
			}
			_parent = parent;
			if (parent != null)
			{
				parent._children.Add(this);
			}
			position = worldPosition;
		}

		public Transform GetChild(int index)
		{
			return _children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return _children.ToArray().GetEnumerator();
		}
	}
}
