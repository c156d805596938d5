using CIG.Translation;
using UnityEngine;

namespace CIG
{
	/// <summary>
	/// Shows one surface type and its percentage as text.
	/// </summary>
	public class SurfaceTypeInfoView : MonoBehaviour
	{
		[SerializeField] private LocalizedText _surfaceTypeLabel;
		[SerializeField] private LocalizedText _percentageLabel;

		public void Initialize(SurfaceType surfaceType, float percentage)
		{
			_surfaceTypeLabel.LocalizedString = Localization.Literal(surfaceType.ToString());
			_percentageLabel.LocalizedString = Localization.Percentage(percentage);
		}
	}
}
