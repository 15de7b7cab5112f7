using UnityEngine;

/// <summary>
/// Sits on the object tagged MainCamera: starts a level run and counts the stars collected.
/// </summary>
public class GameScene : MonoBehaviour
{
    public int starCount = 0;
    void Awake()
    {
        GameManager.instance.gameScene = this;
        GameManager.instance.gameState = GameState.GAME_READY;
    }
    void Start()
    {
        GameManager.instance.level = GameObject.FindWithTag("Level").GetComponent<Level>();
    }
    public void startGameRunning()
    {
        GameManager.instance.gameState = GameState.GAME_RUNNING;
        GameObject.FindWithTag("MyBall").GetComponent<MyBall>().startAction();
    }
    public void addStar()
    {
        starCount++;
    }
}
