/*
 * Checks the pieces a LevelScene builds. It covers how the slide body follows a drag, how the
 * polygon turns on taps, and what the star, taiJi and the MoreBalls pickup do when the ball enters
 * their triggers. run steps once for start-up, then taps the pipe, because slides and the polygon
 * are expected to stay put until the run starts. Trigger handlers are called directly with the
 * scene's colliders.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PieceTests : SceneTest
{
    LevelScene scene;

    public PieceTests()
    {
        scene = LevelScene.build(1);
    }

    void run()
    {
        EngineHost.Step(0.02f);
        scene.pipeIn.onClick();
    }

    /// <summary>
    /// Drags the slide from (fromX, 0) to (toX, toY) and returns where the body ended. Positions
    /// build up across calls within one test.
    /// </summary>
    Vector3 dragSlide(float fromX, float toX, float toY)
    {
        drag(scene.slide, new Vector2(fromX, 0), new Vector2(toX, toY));
        return scene.slideBody.transform.localPosition;
    }

    [Fact]
    public void slideBodyFollowsTheDragOnItsAxisWithinTheArea()
    {
        run();
        // A horizontal slide takes the x change of 100 and ignores the y of 30.
        Assert.Equal(new Vector3(100, 0, 0), dragSlide(0, 100, 30));
        // 400 wide area, 100 wide body: x stays within -150..150, so this step is undone
        Assert.Equal(new Vector3(100, 0, 0), dragSlide(0, 60, 0));
        Assert.Equal(new Vector3(-150, 0, 0), dragSlide(0, -250, 0));
    }

    [Fact]
    public void verticalSlideKeepsItsX()
    {
        scene.slide.isHrion = false;
        scene.slide.isVer = true;
        scene.slide.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 400);
        run();
        // With isVer set instead, the y change of 30 is used and x stays 0.
        Assert.Equal(new Vector3(0, 30, 0), dragSlide(0, 100, 30));
    }

    [Fact]
    public void slideBodyTurnedAQuarterSwapsItsWidthAndHeight()
    {
        // 200 x 100 body turned -90 (reads 270) is 100 wide, so x may reach 150
        scene.slideBody.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 100);
        scene.slideBody.transform.localEulerAngles = new Vector3(0, 0, -90);
        run();
        Assert.Equal(new Vector3(140, 0, 0), dragSlide(0, 140, 0));
    }

    [Fact]
    public void slideAndPolygonStayUntilTheRunStarts()
    {
        EngineHost.Step(0.02f);
        // Before the run, the drag leaves the body at the origin and a tap does not turn the
        // polygon.
        Assert.Equal(new Vector3(0, 0, 0), dragSlide(0, 100, 0));
        scene.polygon.rotatePolygon();
        EngineHost.Step(0.5f);
        Assert.Equal(0, scene.polygon.transform.eulerAngles.z);
    }

    [Fact]
    public void polygonTurnsAQuarterClockwiseOverAThirdOfASecond()
    {
        run();
        scene.polygon.rotatePolygon();
        EngineHost.Step(0.15f);
        // A quarter turn takes 0.3 s: at the halfway point of 0.15 s it reads 315, and 270 at the
        // end.
        Assert.Equal(315, scene.polygon.transform.eulerAngles.z, 3);
        EngineHost.Step(0.15f);
        Assert.Equal(270, scene.polygon.transform.eulerAngles.z, 3);
        scene.polygon.rotatePolygon();
        EngineHost.Step(0.3f);
        Assert.Equal(180, scene.polygon.transform.eulerAngles.z, 3);
        // a second tap during a turn goes on from where that turn ends
        scene.polygon.rotatePolygon();
        EngineHost.Step(0.15f);
        scene.polygon.rotatePolygon();
        EngineHost.Step(0.3f);
        // The first tap turns 180 toward 90. The second tap, given halfway, carries on from 90 to
        // 0, which is reached 0.3 s after it.
        Assert.Equal(0, scene.polygon.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void ballCollectsTheStarOtherCollidersDoNot()
    {
        scene.star.OnTriggerEnter2D(scene.tip.GetComponent<Collider2D>());
        // The hint piece's collider leaves the count at 0 and the star shown. Only the ball
        // collects the star, logs its sound and hides it.
        Assert.Equal(0, scene.gameScene.starCount);
        Assert.True(scene.star.gameObject.activeSelf);

        scene.star.OnTriggerEnter2D(scene.ball.GetComponent<Collider2D>());
        Assert.Equal(1, scene.gameScene.starCount);
        Assert.Contains("PlayOneShot: star", log.ToString());
        Assert.False(scene.star.gameObject.activeSelf);
    }

    [Fact]
    public void taiJiTurnsAndFlipsTheBallsGravity()
    {
        EngineHost.Step(0.5f);
        // taiJi turns 50 degrees in 0.5 s. When the ball enters, its gravityScale becomes -1 and
        // the piece is hidden.
        Assert.Equal(50, scene.taiJi.transform.eulerAngles.z, 3);

        scene.taiJi.OnTriggerEnter2D(scene.ball.GetComponent<Collider2D>());
        Assert.Equal(-1, scene.ball.GetComponent<Rigidbody2D>().gravityScale);
        Assert.False(scene.taiJi.gameObject.activeSelf);
    }

    [Fact]
    public void pickupSplitsTheBallIntoTenSpreadOverACircle()
    {
        GameObject prefab = new GameObject("Ball");
        prefab.tag = "MyBall";
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<MyBall>();
        GameObject pickup = new GameObject("MoreBalls");
        pickup.transform.parent = scene.level.transform;
        pickup.transform.localPosition = new Vector3(10, 20, 0);
        MoreBalls moreBalls = pickup.AddComponent<MoreBalls>();
        moreBalls.ballFab = prefab;

        moreBalls.OnTriggerEnter2D(scene.ball.GetComponent<Collider2D>());

        // The prefab carries the MyBall tag too, so it is left out to count only the clones.
        GameObject[] clones = GameObject.FindGameObjectsWithTag("MyBall").Where(o => o != prefab).ToArray();
        Assert.Equal(10, clones.Length);
        for (int i = 0; i < 10; i++)
        {
            Assert.Same(scene.level.transform, clones[i].transform.parent);
            // Each clone is expected under the level, at the pickup's local position and at 0.4
            // scale.
            Assert.Equal(new Vector3(10, 20, 0), clones[i].transform.localPosition);
            Assert.Equal(new Vector3(0.4f, 0.4f, 0.4f), clones[i].transform.localScale);
            Vector2 velocity = clones[i].GetComponent<Rigidbody2D>().velocity;
            // Atan2 gives -180..180, so adding 360 and taking the remainder by 360 maps it to
            // 0..360. For i = 6, the expected 216 comes from -144.
            Assert.Equal(36 * i, (Math.Atan2(velocity.y, velocity.x) * 180 / Math.PI + 360) % 360, 3);
        }
        // Both the ball that hit the pickup and the pickup itself end up hidden.
        Assert.False(scene.ball.gameObject.activeSelf);
        Assert.False(pickup.activeSelf);
    }
}
