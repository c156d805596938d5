/// <summary>
/// Declares no members; ShopPopupRequest names this type as its popup.
/// </summary>
public class ShopPopup : Popup
{
}
