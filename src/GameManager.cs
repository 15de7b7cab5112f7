/// <summary>
/// Holds the state of the current run and the scene objects the scripts reach it through.
/// </summary>
public class GameManager
{
    public static GameManager instance = new GameManager();
    public GameState gameState = GameState.GAME_READY;
    public Level level;
    public GameScene gameScene;
}
