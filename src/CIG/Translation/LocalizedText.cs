using UnityEngine;

namespace CIG.Translation
{
	/// <summary>
	/// A UI text that shows its localized string, translated when it is set.
	/// </summary>
	public class LocalizedText : MonoBehaviour
	{
		private ILocalizedString _localizedString;

		public string Text { get; private set; }

		public ILocalizedString LocalizedString
		{
			get { return _localizedString; }
			set
			{
				_localizedString = value;
				Text = value?.Translate();
			}
		}
	}
}
