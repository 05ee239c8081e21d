/// <summary>
/// Facing of a fighter; Show prints it from EnemyAI or PlayerMovement.
/// </summary>
public enum DIRECTION
{
    Left,
    Right
}
