/// <summary>
/// Run phase: GAME_READY until GameScene.startGameRunning switches it to GAME_RUNNING.
/// </summary>
public enum GameState
{
    GAME_READY,
    GAME_RUNNING
}
