// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform, Sprite, Material). Not Unity: only the members the game
// uses, doing their work in memory; Host plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;

		public string name { get; set; }

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return Host.Instantiate(original, parent);
		}

		/// <summary>Runs OnDestroy at once; the object then compares equal to null.</summary>
		public static void Destroy(Object obj)
		{
			Host.Destroy(obj);
		}

		/// <summary>The live components of the type on active GameObjects.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.FindObjectsOfType<T>();
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a._destroyed;
			bool bNull = ReferenceEquals(b, null) || b._destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && _destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _active = true;

		/// <summary>A RectTransform among the component types makes the transform a RectTransform.</summary>
		public GameObject(string name = "GameObject", params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform._gameObject = this;
			transform.name = name;
			_components.Add(transform);
			Host.Register(this);
			foreach (var type in components)
				if (!typeof(Transform).IsAssignableFrom(type))
					Host.AddComponent(this, type, new HashSet<Type>());
		}

		public Transform transform { get; }

		public bool activeSelf => _active;

		public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			Host.SetActive(this, value);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Host.AddComponent(this, typeof(T), new HashSet<Type>());
		}

		public T GetComponent<T>()
		{
			foreach (var component in _components)
				if (component is T found)
					return found;
			return default(T);
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject => _gameObject;

		public Transform transform => _gameObject.transform;
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken;
		internal bool _started;
		internal readonly List<Coroutine> _routines = new List<Coroutine>();
		internal readonly List<Host.Repeat> _repeats = new List<Host.Repeat>();

		/// <summary>Runs the routine to its first yield at once; frames resume it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.Done = true;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (var coroutine in _routines)
				if (coroutine.Root == routine)
					coroutine.Done = true;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			_repeats.Add(new Host.Repeat { Method = methodName, Next = Time.time + time, Rate = repeatRate });
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> _children = new List<Transform>();

		public Transform parent { get; private set; }

		public int childCount => _children.Count;

		public Transform GetChild(int index)
		{
			return _children[index];
		}

		public void SetParent(Transform newParent)
		{
			parent?._children.Remove(this);
			parent = newParent;
			newParent?._children.Add(this);
		}

		/// <summary>Moves this transform to the end of its parent's children, so it draws on top.</summary>
		public void SetAsLastSibling()
		{
			if (parent != null)
			{
				parent._children.Remove(this);
				parent._children.Add(this);
			}
		}
	}

	public class RectTransform : Transform
	{
	}

	/// <summary>Blank placeholder art.</summary>
	public class Sprite : Object
	{
	}

	/// <summary>Blank placeholder material.</summary>
	public class Material : Object
	{
	}
}
