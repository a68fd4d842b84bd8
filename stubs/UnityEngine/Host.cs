// A plain stand-in for the Unity engine: the host's part. It steps the frame loop the engine would run,
// clears the scene, registers assets for Resources, sets the pointer and sets serialized fields as a scene file would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static readonly List<GameObject> _objects = new List<GameObject>();

		internal static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

		private static readonly List<KeyValuePair<Object, float>> _pendingDestroys = new List<KeyValuePair<Object, float>>();

		internal static int _frameCount;

		private static float _time;

		internal static Vector3 _pointer;

		/// <summary>One frame: the destroys asked for between frames, Start where due, Update, coroutines, bodies and sources, then the destroys that are due.</summary>
		public static void Step(float deltaTime)
		{
			DestroyDue();
			Time.deltaTime = deltaTime;
			_time += deltaTime;
			_frameCount++;
			var behaviours = Live<MonoBehaviour>();
			foreach (var behaviour in behaviours.Where(item => !item._started))
			{
				if (IsRunning(behaviour))
				{
					behaviour._started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (var behaviour in behaviours.Where(item => item._started))
			{
				if (IsRunning(behaviour))
				{
					Call(behaviour, "Update");
				}
			}
			foreach (var behaviour in Live<MonoBehaviour>())
			{
				foreach (var coroutine in behaviour._coroutines.ToArray())
				{
					if (behaviour._coroutines.Contains(coroutine) && behaviour.gameObject.activeInHierarchy && !coroutine.Step(deltaTime))
					{
						behaviour._coroutines.Remove(coroutine);
					}
				}
			}
			// Each component's own step (bodies, sources) runs once a frame here, after Update and
			// the coroutines, with the frame's delta. Unity runs physics on its fixed timestep
			// before Update.
			foreach (var component in Live<Component>())
			{
				component.Step(deltaTime);
			}
			DestroyDue();
		}

		private static void DestroyDue()
		{
			foreach (var pending in _pendingDestroys.Where(item => item.Value <= _time + 1e-4f).ToArray())
			{
				_pendingDestroys.Remove(pending);
				DestroyNow(pending.Key);
			}
		}

		/// <summary>Destroys every object and forgets every asset.</summary>
		public static void Clear()
		{
			foreach (var gameObject in _objects.ToArray())
			{
				DestroyNow(gameObject);
			}
			_pendingDestroys.Clear();
			_assets.Clear();
		}

		/// <summary>What Resources.Load returns for that path. A GameObject becomes an asset: active, but out of the scene.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject gameObject)
			{
				gameObject._asset = true;
				gameObject._activeSelf = true;
			}
			_assets[path] = asset;
		}

		/// <summary>The screen point that Input.mousePosition reads.</summary>
		public static void SetPointer(Vector3 position)
		{
			_pointer = position;
		}

		/// <summary>Sets a field by name, private and inherited ones included, as a scene file would.</summary>
		public static void Set(object target, string fieldName, object value)
		{
			for (var type = target.GetType(); type != null; type = type.BaseType)
			{
				var field = type.GetField(fieldName, FIELDS);
				if (field != null)
				{
					field.SetValue(target, field.FieldType.IsPrimitive ? Convert.ChangeType(value, field.FieldType) : value);
					return;
				}
			}
			throw new MissingFieldException(target.GetType().Name, fieldName);
		}

		private static List<T> Live<T>()
		{
			return _objects.Where(item => item.activeInHierarchy).SelectMany(item => item._components.OfType<T>()).ToList();
		}

		private static bool IsRunning(MonoBehaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Call(MonoBehaviour behaviour, string methodName, params object[] args)
		{
			for (var type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				var method = type.GetMethod(methodName, FIELDS);
				if (method == null)
				{
					continue;
				}
				try
				{
					method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
				}
				catch (TargetInvocationException exception)
				{
					// The script's exception is rethrown here and ends the frame; Unity logs an
					// exception thrown from a message and goes on with the frame.
					ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
				}
				return;
			}
		}

		internal static void Awaken(MonoBehaviour behaviour)
		{
			if (!behaviour._awoken)
			{
				behaviour._awoken = true;
				Call(behaviour, "Awake");
			}
		}

		/// <summary>Wakes the components of an object that is active in the hierarchy, and of its active children.</summary>
		internal static void Wake(GameObject gameObject)
		{
			foreach (var behaviour in gameObject._components.OfType<MonoBehaviour>().ToArray())
			{
				if (gameObject.activeInHierarchy)
				{
					Awaken(behaviour);
				}
			}
			foreach (Transform child in gameObject.transform)
			{
				if (child.gameObject.activeInHierarchy)
				{
					Wake(child.gameObject);
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			_pendingDestroys.Add(new KeyValuePair<Object, float>(obj, _time + delay));
		}

		private static void DestroyNow(Object obj)
		{
			if (!obj)
			{
				return;
			}
			if (obj is Component component)
			{
				component._destroyed = true;
				component.gameObject._components.Remove(component);
				return;
			}
			var gameObject = (GameObject)obj;
			gameObject.transform.SetParent(null);
			foreach (var item in gameObject.Tree().ToArray())
			{
				item._destroyed = true;
				foreach (var part in item._components)
				{
					part._destroyed = true;
				}
				_objects.Remove(item);
			}
		}

		/// <summary>Copies an object with its children and components; references inside the copied tree point at the copies.</summary>
		internal static GameObject Copy(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(original, null, map);
			foreach (var pair in map.Where(item => item.Key is Component && !(item.Key is Transform)))
			{
				for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
				{
					foreach (var field in type.GetFields(FIELDS))
					{
						if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly)
						{
							field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
						}
					}
				}
			}
			copy.transform.localPosition = original.transform.position;
			Wake(copy);
			return copy;
		}

		private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, _activeSelf = original._activeSelf };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			copy.transform._parent = parent;
			if (parent != null)
			{
				parent._children.Add(copy.transform);
			}
			foreach (var component in original._components.Where(item => !(item is Transform)))
			{
				var part = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.Attach(part);
				map[component] = part;
			}
			foreach (Transform child in original.transform)
			{
				CopyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object obj && map.TryGetValue(obj, out var copy))
			{
				return copy;
			}
			if (value is IList list && !(value is Array))
			{
				var copyList = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list)
				{
					copyList.Add(Remap(item, map));
				}
				return copyList;
			}
			return value;
		}
	}
}
