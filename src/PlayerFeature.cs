/// <summary>
/// Stats of one character, indexed by character ID in GameSettings.PlayerFeatures.
/// </summary>
[System.Serializable]
public class PlayerFeature
{
    public float power;
    public float walk;
    public float jump;
}
