/*
 * One row of a chest's possible contents: it shows either the landmark visual or a sprite, never
 * both, and has no label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CIG
{
	public class TreasureChestInfoPopupMayContainItem : MonoBehaviour
	{
		#region Inspector Fields
		
		[SerializeField] private GameObject _landmarkContainer = null;
		[SerializeField] private Image _image = null;

		#endregion
			
		public void InitializeLandmark()
		{
			_image.gameObject.SetActive(false);
			_landmarkContainer.SetActive(true);
		}

		public void InitializeImage(Sprite sprite)
		{
			_image.sprite = sprite;

			_image.gameObject.SetActive(true);
			_landmarkContainer.SetActive(false);
		}
	}
}
