/// <summary>
/// Adds no members; opening and closing come entirely from Popup.
/// </summary>
public class RoadSelectionPopup : Popup
{
}
