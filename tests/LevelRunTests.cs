using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelRunTests : SceneTest
{
    [Fact]
    public void pipeTapStartsTheRunAndSavesThePieces()
    {
        LevelScene scene = LevelScene.build(1);
        EngineHost.Step(0.02f);
        scene.slideBody.transform.localPosition = new Vector3(50, 0, 0);

        scene.pipeIn.onClick();

        Assert.False(scene.pipeIn.GetComponent<Button>().enabled);
        Assert.False(scene.pipeIn.pipeBlock.activeSelf);
        Assert.Equal(GameState.GAME_RUNNING, GameManager.instance.gameState);
        Rigidbody2D body = scene.ball.GetComponent<Rigidbody2D>();
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        // speed (0, -500) acts as a force over one 0.02 s physics step
        Assert.Equal(-10, body.velocity.y, 3);
        Assert.Equal("(50.0, 0.0, 0.0)|", PrefManager.getSlidePosDataByLevel(1));
        Assert.Equal("0|", PrefManager.getRotatePolygonDataByLevel(1));
    }
}
