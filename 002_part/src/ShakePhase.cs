/// <summary>
/// The step of Shake's three-frame cycle.
/// </summary>
public enum ShakePhase
{
    neutral,
    positive,
    negative
}
