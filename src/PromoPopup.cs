/// <summary>
/// A popup that adds nothing to what Popup does.
/// </summary>
public class PromoPopup : Popup
{
}
