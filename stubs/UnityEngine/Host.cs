// Stand-in for the Unity engine's player loop: it holds the live objects, sends the messages that
// Unity finds by name (Awake, Start, Update, OnGUI, OnDestroy, OnApplicationQuit), runs coroutines
// and InvokeRepeating, fills serialized references as a loaded scene would, and lets the host
// (example, tests) run frames and set serialized scene data. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Host
	{
		internal sealed class Repeat
		{
			public string Method;
			public float Next;
			public float Rate;
		}

		/// <summary>The environment variable that points Application.persistentDataPath at a folder.</summary>
		public const string DataPathSetting = "CIG_DATA_PATH";

		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly List<GameObject> _objects = new List<GameObject>();

		/// <summary>Set by Application.Quit; the host's loop ends on it.</summary>
		public static bool HasQuit { get; internal set; }

		/// <summary>Advances the clock by step seconds and runs one frame.</summary>
		public static void Frame(float step)
		{
			Time.Advance(step);
			foreach (var behaviour in Behaviours())
			{
				if (!behaviour._started && IsRunning(behaviour))
				{
					behaviour._started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (var behaviour in Behaviours())
				if (IsRunning(behaviour))
					Send(behaviour, "Update");
			foreach (var behaviour in Behaviours())
			{
				foreach (var coroutine in behaviour._routines.ToArray())
					if (IsRunning(behaviour) && coroutine.IsDue())
						Step(coroutine);
				behaviour._routines.RemoveAll(c => c.Done);
				foreach (var repeat in behaviour._repeats.ToArray())
				{
					if (IsRunning(behaviour) && Time.time >= repeat.Next)
					{
						repeat.Next += repeat.Rate;
						Send(behaviour, repeat.Method);
					}
				}
			}
			foreach (var behaviour in Behaviours())
				if (IsRunning(behaviour))
					Send(behaviour, "OnGUI");
		}

		internal static void Quit()
		{
			HasQuit = true;
			foreach (var behaviour in Behaviours())
				if (IsRunning(behaviour))
					Send(behaviour, "OnApplicationQuit");
		}

		/// <summary>Destroys every object, so the next scene starts empty.</summary>
		public static void Reset()
		{
			foreach (var gameObject in _objects.ToArray())
				if (gameObject.transform.parent == null)
					Destroy(gameObject);
			_objects.Clear();
			Application.ClearHandlers();
			Application.isEditor = false;
			HasQuit = false;
		}

		/// <summary>Assigns a serialized field by name, as a scene or prefab would.</summary>
		public static void Set(object target, string field, object value)
		{
			Field(target.GetType(), field).SetValue(target, value);
		}

		/// <summary>Reads a serialized field by name.</summary>
		public static T Get<T>(object target, string field)
		{
			return (T)Field(target.GetType(), field).GetValue(target);
		}

		private static FieldInfo Field(Type type, string name)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				var field = t.GetField(name, Members);
				if (field != null)
					return field;
			}
			throw new MissingFieldException(type.Name, name);
		}

		internal static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (var gameObject in _objects)
				if (gameObject.activeInHierarchy)
					foreach (var component in gameObject._components)
						if (component is T match)
							found.Add(match);
			return found.ToArray();
		}

		internal static void Register(GameObject gameObject)
		{
			_objects.Add(gameObject);
		}

		private static MonoBehaviour[] Behaviours()
		{
			return Array.FindAll(FindObjectsOfType<MonoBehaviour>(), b => b._awoken);
		}

		private static bool IsRunning(MonoBehaviour behaviour)
		{
			return !behaviour._destroyed && behaviour.gameObject.activeInHierarchy;
		}

		/// <summary>Calls the message by name, private or inherited, logging what it throws as Unity does.</summary>
		private static void Send(MonoBehaviour behaviour, string message)
		{
			for (var t = behaviour.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var method = t.GetMethod(message, Members, null, Type.EmptyTypes, null);
				if (method == null)
					continue;
				try
				{
					method.Invoke(behaviour, null);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
				return;
			}
		}

		internal static Component AddComponent(GameObject gameObject, Type type, HashSet<Type> filling)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component._gameObject = gameObject;
			component.name = gameObject.name;
			gameObject._components.Add(component);
			filling.Add(type);
			Fill(component, gameObject, filling);
			filling.Remove(type);
			if (gameObject.activeInHierarchy)
				Awake(component);
			return component;
		}

		private static void Awake(Component component)
		{
			if (component is MonoBehaviour behaviour && !behaviour._awoken && !behaviour._destroyed)
			{
				behaviour._awoken = true;
				Send(behaviour, "Awake");
			}
		}

		internal static void SetActive(GameObject gameObject, bool value)
		{
			gameObject._active = value;
			// Only Awake on first activation and stopping coroutines on deactivation happen here.
			// Unity also sends OnEnable and OnDisable on these changes, which this method does not
			// send.
			ForTree(gameObject, go =>
			{
				foreach (var component in go._components.ToArray())
				{
					if (go.activeInHierarchy)
						Awake(component);
					else if (component is MonoBehaviour behaviour)
						behaviour._routines.ForEach(c => c.Done = true);
				}
			});
		}

		private static void ForTree(GameObject gameObject, Action<GameObject> action)
		{
			action(gameObject);
			foreach (var child in gameObject.transform._children.ToArray())
				ForTree(child.gameObject, action);
		}

		private static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (var t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var field in t.GetFields(Members))
					if ((field.IsPublic && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute))) || field.IsDefined(typeof(SerializeField)))
						yield return field;
		}

		/// <summary>
		/// Gives every unset serialized reference a blank object: a child GameObject holding the needed
		/// component, an empty array or list, or a new instance of a [Serializable] class. A type that
		/// is already being filled is left unset, so nothing loops.
		/// </summary>
		private static void Fill(object target, GameObject owner, HashSet<Type> filling)
		{
			foreach (var field in SerializedFields(target.GetType()))
			{
				var type = field.FieldType;
				if (field.GetValue(target) != null || filling.Contains(type))
					continue;
				// Unlike this stub, Unity leaves an unassigned GameObject or component reference
				// null. Only arrays, lists and [Serializable] class fields come back there as
				// empty instances, as they do here.
				object value = null;
				if (type.IsArray)
					value = Array.CreateInstance(type.GetElementType(), 0);
				else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
					value = Activator.CreateInstance(type);
				else if (type == typeof(GameObject))
					value = Child(owner, field.Name, type);
				else if (typeof(Transform).IsAssignableFrom(type))
					value = Child(owner, field.Name, type).transform;
				else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
					value = AddComponent(Child(owner, field.Name, type), type, filling);
				else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
					value = Activator.CreateInstance(type);
				else if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute)))
				{
					value = New(type);
					filling.Add(type);
					Fill(value, owner, filling);
					filling.Remove(type);
				}
				if (value != null)
					field.SetValue(target, value);
			}
		}

		private static GameObject Child(GameObject owner, string name, Type type)
		{
			var child = type == typeof(RectTransform) ? new GameObject(name, type) : new GameObject(name);
			child.transform.SetParent(owner.transform);
			return child;
		}

		private static object New(Type type)
		{
			return type.GetConstructor(Members, Type.EmptyTypes) != null ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
		}

		/// <summary>
		/// Copies the object's GameObject and its children with their serialized fields; references
		/// inside the copied tree point at the copies. The copy is then awoken under its parent.
		/// </summary>
		internal static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			var copy = CloneTree(source, map, pairs);
			copy.name = source.name + "(Clone)";
			copy.transform.SetParent(parent);
			foreach (var pair in pairs)
				foreach (var field in SerializedFields(pair.Key.GetType()))
					field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
			if (copy.activeInHierarchy)
				ForTree(copy, go => go._components.ForEach(Awake));
			return (T)map[original];
		}

		private static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var copy = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
			copy._active = source._active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var component in source._components)
			{
				if (component is Transform)
					continue;
				var clone = (Component)Activator.CreateInstance(component.GetType(), true);
				clone._gameObject = copy;
				clone.name = copy.name;
				copy._components.Add(clone);
				map[component] = clone;
				pairs.Add(new KeyValuePair<Component, Component>(component, clone));
			}
			foreach (var child in source.transform._children)
				CloneTree(child.gameObject, map, pairs).transform.SetParent(copy.transform);
			return copy;
		}

		private static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value is Object unityObject)
				return map.TryGetValue(unityObject, out var copy) ? copy : value;
			if (value is IList source && (value is Array || value.GetType().IsGenericType))
			{
				var copy = value is Array ? Array.CreateInstance(value.GetType().GetElementType(), source.Count) : (IList)Activator.CreateInstance(value.GetType());
				for (var i = 0; i < source.Count; i++)
				{
					if (copy is Array)
						copy[i] = CopyValue(source[i], map);
					else
						copy.Add(CopyValue(source[i], map));
				}
				return copy;
			}
			if (value == null || value is string || value.GetType().IsValueType || !value.GetType().IsDefined(typeof(SerializableAttribute)))
				return value;
			var instance = New(value.GetType());
			foreach (var field in SerializedFields(value.GetType()))
				field.SetValue(instance, CopyValue(field.GetValue(value), map));
			return instance;
		}

		internal static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			// Destruction, OnDestroy included, takes effect within this call. Unity's
			// Object.Destroy waits until after the current frame's update loop.
			if (obj is GameObject gameObject)
			{
				foreach (var child in gameObject.transform._children.ToArray())
					Destroy(child.gameObject);
				foreach (var component in gameObject._components.ToArray())
					DestroyComponent(component);
				gameObject.transform.SetParent(null);
				_objects.Remove(gameObject);
			}
			else if (obj is Component component)
			{
				DestroyComponent(component);
				component.gameObject._components.Remove(component);
			}
			obj._destroyed = true;
		}

		private static void DestroyComponent(Component component)
		{
			if (component is MonoBehaviour behaviour)
			{
				behaviour._routines.ForEach(c => c.Done = true);
				if (behaviour._awoken)
					Send(behaviour, "OnDestroy");
			}
			component._destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour behaviour, IEnumerator routine)
		{
			var coroutine = new Coroutine(routine);
			behaviour._routines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		/// <summary>
		/// Runs the coroutine to its next yield: null, WaitForSeconds, a Coroutine, a nested IEnumerator,
		/// or a CustomYieldInstruction, first asked on the next frame.
		/// </summary>
		private static void Step(Coroutine coroutine)
		{
			while (!coroutine.Done && coroutine.Stack.Count > 0)
			{
				var top = coroutine.Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					coroutine.Done = true;
					Debug.LogException(e);
					return;
				}
				if (!moved)
				{
					coroutine.Stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					coroutine.Stack.Push(nested);
					if (!(nested is CustomYieldInstruction))
						continue;
				}
				coroutine.Wait = top.Current;
				coroutine.Frame = Time.frameCount;
				coroutine.ResumeAt = top.Current is WaitForSeconds wait ? Time.time + wait.Seconds : 0f;
				return;
			}
			coroutine.Done = true;
		}
	}
}
