/// <summary>
/// The scene's managers, registered by each in its Awake.
/// </summary>
public static class Scripts
{
    public static EnemySpawner enemySpawner;
    public static GameManager gameManager;
}
