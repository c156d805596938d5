namespace CIG.Translation
{
	/// <summary>
	/// A text shown as it is, untranslated.
	/// </summary>
	public class RawLiteralString : ILocalizedString
	{
		private readonly string _text;

		public RawLiteralString(string text)
		{
			_text = text;
		}

		public string Translate()
		{
			return _text;
		}

		public override string ToString()
		{
			return _text;
		}
	}
}
