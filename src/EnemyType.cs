/// <summary>
/// Defines three enemy kinds; by default Normal is 0, Flock 1 and Boss 2.
/// </summary>
public enum EnemyType {
    Normal,
    Flock,
    Boss
}
