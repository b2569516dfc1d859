/// <summary>
/// The player's profile. Instance is always there; music is on until the player turns it off.
/// </summary>
public class Player
{
    private static Player instance;
    public static Player Instance
    {
        get
        {
            if (instance == null) instance = new Player();
            return instance;
        }
    }

    public bool MusicStatus = true;
}
