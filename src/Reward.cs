/// <summary>
/// What a ReceiveRewardPopup hands out.
/// </summary>
public class Reward
{
}
