/// <summary>
/// What MainMenuController does once its menu has slid out.
/// </summary>
public enum NextStatus
{
    continueRace,
    newRace
}
