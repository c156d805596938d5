/*
 * One row of the chest popup's guaranteed list. It shows one of three prebuilt visuals (landmark,
 * gold building or building) or a custom sprite, each with a label.
 */
using UnityEngine;
using UnityEngine.UI;
using CIG.Translation;

namespace CIG
{
	public class TreasureChestInfoPopupGuaranteedItem : MonoBehaviour
	{
		#region Inspector Fields
		
		[SerializeField] private GameObject _landmarkContainer = null;
		[SerializeField] private GameObject _goldBuildingContainer = null;
		[SerializeField] private GameObject _buildingContainer = null;

		[SerializeField] private Image _image = null;
		[SerializeField] private LocalizedText _text = null;

		#endregion

		public void InitializeLandmark()
		{
			// Every initializer first hides all four visuals, so a row shows exactly one even if
			// it is initialized more than once.
			DeactivateAllContainers();

			_landmarkContainer.SetActive(true);
			_text.LocalizedString = Localization.Key("chest_info.landmark");
		}

		public void InitializeGoldBuilding()
		{
			DeactivateAllContainers();

			_goldBuildingContainer.SetActive(true);
			_text.LocalizedString = Localization.Key("gold_building");
		}

		public void InitializeBuilding()
		{
			DeactivateAllContainers();

			_buildingContainer.SetActive(true);
			_text.LocalizedString = Localization.Key("building");
		}

		/// <summary>
		/// Unlike the other initializers, this one takes its label from the caller, such as a
		/// reward amount.
		/// </summary>
		public void InitializeImage(Sprite sprite, ILocalizedString text)
		{
			DeactivateAllContainers();

			_image.gameObject.SetActive(true);
			_image.sprite = sprite;
			_text.LocalizedString = text;
		}

		private void DeactivateAllContainers()
		{
			_landmarkContainer.SetActive(false);
			_goldBuildingContainer.SetActive(false);
			_buildingContainer.SetActive(false);
			_image.gameObject.SetActive(false);
		}
	}
}
