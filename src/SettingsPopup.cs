/// <summary>
/// Adds no members, so it opens and closes exactly as Popup.
/// </summary>
public class SettingsPopup : Popup
{
}
