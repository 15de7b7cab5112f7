/*
 * Builds level scenes with LevelScene and checks four things: starting a run, saving and reloading
 * a level's arrangement, hint pieces, and vertical scrolling of the level. Each test steps the
 * engine once after building, so start-up runs before anything is touched. LevelScrollTests does
 * this step in its constructor.
 */
using System.Globalization;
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
        // The body is moved after start-up, so the data saved on the tap holds this 50 and not a
        // loaded value.
        scene.slideBody.transform.localPosition = new Vector3(50, 0, 0);

        scene.pipeIn.onClick();

        Assert.False(scene.pipeIn.GetComponent<Button>().enabled);
        Assert.False(scene.pipeIn.pipeBlock.activeSelf);
        Assert.Equal(GameState.GAME_RUNNING, GameManager.instance.gameState);
        Rigidbody2D body = scene.ball.GetComponent<Rigidbody2D>();
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        // speed (0, -500) acts as a force over one 0.02 s physics step
        Assert.Equal(-10, body.velocity.y, 3);
        // Each saved string holds one entry followed by a separator: the slide body's position as
        // Vector3 text, and 0 for the unturned polygon.
        Assert.Equal("(50, 0, 0)|", PrefManager.getSlidePosDataByLevel(1));
        Assert.Equal("0|", PrefManager.getRotatePolygonDataByLevel(1));
    }
}

public class LevelArrangementTests : SceneTest
{
    [Fact]
    public void savedArrangementComesBackForItsLevelOnly()
    {
        LevelScene scene = LevelScene.build(2);
        EngineHost.Step(0.02f);
        scene.slideBody.transform.localPosition = new Vector3(-120, 0, 0);
        scene.polygon.transform.eulerAngles = new Vector3(0, 0, 180);
        scene.level.saveLevelData();

        // The rebuilt level is expected to load what was saved above, so that data must outlive
        // EngineHost.Reset; only the SceneTest constructor deletes PlayerPrefs.
        EngineHost.Reset();
        LevelScene next = LevelScene.build(2);
        // a device whose locale writes decimals with a comma reads the same arrangement
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        EngineHost.Step(0.02f);
        // The culture is set back before the asserts, since the load happens during the step.
        CultureInfo.CurrentCulture = culture;
        Assert.Equal(new Vector3(-120, 0, 0), next.slideBody.transform.localPosition);
        Assert.Equal(180, next.polygon.transform.eulerAngles.z);

        EngineHost.Reset();
        LevelScene other = LevelScene.build(3);
        // Level 3 has nothing saved, so the position set before its start-up is expected to stay
        // and level 2's data must not reach it.
        other.slideBody.transform.localPosition = new Vector3(40, 0, 0);
        EngineHost.Step(0.02f);
        Assert.Equal(new Vector3(40, 0, 0), other.slideBody.transform.localPosition);
        Assert.Equal(0, other.polygon.transform.eulerAngles.z);
    }

    [Fact]
    public void hintPiecesLoseTheirPhysicsAndShowOnTheCallBack()
    {
        LevelScene scene = LevelScene.build(1);
        EngineHost.Step(0.02f);
        // After start-up the hint piece is hidden and has neither a Rigidbody2D nor a Collider2D.
        Assert.False(scene.tip.activeSelf);
        Assert.Null(scene.tip.GetComponent<Rigidbody2D>());
        Assert.Null(scene.tip.GetComponent<Collider2D>());

        scene.level.showTipsCallBack();
        Assert.True(scene.tip.activeSelf);
    }
}

public class LevelScrollTests : SceneTest
{
    LevelScene scene;
    MoveLevelPanel panel;

    public LevelScrollTests()
    {
        scene = LevelScene.build(1);
        panel = new GameObject("Panel").AddComponent<MoveLevelPanel>();
        EngineHost.Step(0.02f);
    }

    float dragLevel(float fromY, float toY)
    {
        drag(panel, new Vector2(0, fromY), new Vector2(0, toY));
        return scene.level.transform.localPosition.y;
    }

    [Fact]
    public void dragMovesTheLevelWithinItsBounds()
    {
        // Moves add the pointer's y change and are held within 0..1000. From 0, adding 300 gives
        // 300; 300 plus 2000 is held at 1000; 1000 minus 2000 is held at 0.
        Assert.Equal(300, dragLevel(100, 400));
        Assert.Equal(1000, dragLevel(0, 2000));
        Assert.Equal(0, dragLevel(2000, 0));
    }

    [Fact]
    public void dragIsIgnoredWithoutALevelOrDragMove()
    {
        scene.level.isDragMove = false;
        Assert.Equal(0, dragLevel(100, 400));

        GameManager.instance.level = null;
        // With no level in GameManager the drag must do nothing rather than throw.
        Assert.Null(Record.Exception(() => dragLevel(100, 400)));
    }

    [Fact]
    public void runningLevelFollowsABallBelow600()
    {
        scene.ball.transform.localPosition = new Vector3(0, -400, 0);
        EngineHost.Step(0.02f);
        Assert.Equal(0, scene.level.transform.localPosition.y);

        scene.pipeIn.onClick();
        EngineHost.Step(0.02f);
        // Once running, a ball at y -400 puts the level at y 400. A ball at y 700 leaves the level
        // where it was.
        Assert.Equal(400, scene.level.transform.localPosition.y);

        scene.ball.transform.localPosition = new Vector3(0, 700, 0);
        EngineHost.Step(0.02f);
        Assert.Equal(400, scene.level.transform.localPosition.y);
    }
}
