namespace CIG.Translation
{
	/// <summary>
	/// A text that is translated when it is shown.
	/// </summary>
	public interface ILocalizedString
	{
		string Translate();
	}
}
