// Stand-in for Unity's UI, EventSystems and Events modules (Graphic, Image, Selectable, Button,
// pointer handlers, UnityEvent). Not Unity: only the members the game uses.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		[SerializeField] private Material m_Material;

		public virtual Material material
		{
			// A missing material reads as null in this stub, whereas Unity's Graphic falls back to
			// its default material.
			get { return m_Material; }
			set { m_Material = value; }
		}
	}

	public class Image : Graphic
	{
		[SerializeField] private Sprite m_Sprite;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}
	}

	public class Selectable : MonoBehaviour
	{
		[SerializeField] private bool m_Interactable = true;

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}
	}

	public class Button : Selectable
	{
		[SerializeField] private UnityEvent m_OnClick = new UnityEvent();

		public UnityEvent onClick => m_OnClick;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[System.Serializable]
	public class UnityEvent
	{
		private readonly List<UnityAction> _calls = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			_calls.Add(call);
		}

		public void Invoke()
		{
			foreach (var call in _calls.ToArray())
				call();
		}
	}
}
