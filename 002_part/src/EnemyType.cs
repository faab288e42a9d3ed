/// <summary>
/// The kinds of enemy; HealthScript counts kills and gives XP by kind.
/// </summary>
public enum EnemyType
{
    helicopter,
    F117,
    F17,
    S37
}
