/*
 * Show sets the bubble's text, position, advisor and continue-button visibility and callback, then
 * activates it; Hide deactivates it.
 */
using System;
using CIG.Translation;
using UnityEngine;
using UnityEngine.UI;

namespace CIG
{
	/// <summary>
	/// The advisor's speech bubble: a text, and a continue button that calls back.
	/// </summary>
	public class TutorialDialog : MonoBehaviour
	{
		public enum AdvisorPositionType
		{
		}

		[SerializeField] private LocalizedText _text;
		[SerializeField] private GameObject _advisor;
		[SerializeField] private Button _continueButton;

		private Action _onContinue;

		public AdvisorPositionType Position { get; private set; }

		private void Awake()
		{
			// Added once. The lambda reads _onContinue at each click, so the callback from the
			// latest Show runs. A click before any Show, or with a null callback, does nothing.
			_continueButton.onClick.AddListener(() => _onContinue?.Invoke());
		}

		public void Show(ILocalizedString text, AdvisorPositionType position, bool showAdvisor, bool showContinueButton, Action onContinue)
		{
			_text.LocalizedString = text;
			Position = position;
			_advisor.SetActive(showAdvisor);
			_continueButton.gameObject.SetActive(showContinueButton);
			_onContinue = onContinue;
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
