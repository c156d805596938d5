/// <summary>
/// Adds to Popup only a nested Tab enum with no values.
/// </summary>
public class LeaderboardsPopup : Popup
{
	public enum Tab
	{
	}
}
