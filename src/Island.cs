/// <summary>
/// Declares no named values, so default(Island) is simply 0.
/// </summary>
public enum Island
{
}
