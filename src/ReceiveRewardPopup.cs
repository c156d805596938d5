/// <summary>
/// Declares no members; its behaviour is wholly the Popup base.
/// </summary>
public class ReceiveRewardPopup : Popup
{
}
