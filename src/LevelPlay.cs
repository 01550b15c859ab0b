/// <summary>
/// One play of a level, as GameManager hands it to Progress.
/// </summary>
public class LevelPlay {
    public int bombCount;
    public int levelPlayed;
    public bool success;
}
