/// <summary>
/// Side of the arena; Matched lines name it Left or Right, read with Enum.Parse.
/// </summary>
public enum SpawnArea
{
    Left,
    Right
}
