/// <summary>
/// The player's chat status, saved as its number (0 when never saved).
/// </summary>
public enum CHAT_STATUS
{
}
