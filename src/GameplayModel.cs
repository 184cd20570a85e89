/// <summary>
/// The level being played.
/// </summary>
public class GameplayModel
{
    public int levelID;
}
