using System;
using UnityEngine;
using UnityEngine.UI;

namespace CIG
{
	/// <summary>
	/// An overlay's button: interactable when enabled, and its click calls the action.
	/// </summary>
	public class OverlayButton : MonoBehaviour
	{
		[SerializeField] private Button _button;

		private Action _action;

		private void Awake()
		{
			_button.onClick.AddListener(() => _action?.Invoke());
		}

		public void Initialize(bool enabled, Action action)
		{
			_button.interactable = enabled;
			_action = action;
		}
	}
}
