/*
 * Checks the moving and physics obstacle behaviours, each on a bare GameObject. The engine is
 * stepped by set times, and positions, angles, velocities or body types are asserted after each
 * step.
 */
using UnityEngine;
using Xunit;

public class ObstacleTests : SceneTest
{
    /// <summary>
    /// Makes an object with a RectTransform of the given width and a height of 100, placed under
    /// parent.
    /// </summary>
    static GameObject sized(string name, float width, Transform parent)
    {
        GameObject obj = new GameObject(name, typeof(RectTransform));
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 100);
        obj.transform.parent = parent;
        return obj;
    }

    [Fact]
    public void myMovePingPongsItsTargetBetweenTheEdges()
    {
        GameObject track = sized("Track", 600, null);
        MyMove move = track.AddComponent<MyMove>();
        move.moveObj = sized("Target", 100, track.transform);
        float[] seen = new float[4];
        for (int i = 0; i < 4; i++)
        {
            EngineHost.Step(i == 0 ? 0 : 1);
            seen[i] = move.moveObj.transform.localPosition.x;
        }
        // A 600 wide track and a 100 wide target put the edges at ±250, half the track minus half
        // the target. Each 1 s step takes the target to the other edge.
        Assert.Equal(new float[] { -250, 250, -250, 250 }, seen);
    }

    [Fact]
    public void pipeOutMovesBetween200AndMinus200()
    {
        PipeOut pipe = new GameObject("PipeOut").AddComponent<PipeOut>();
        EngineHost.Step(2);
        // The pipe is at x 100 after 2 s and 200 after 4 s. It then reaches -200 and returns to
        // 200 in 4 s each.
        Assert.Equal(100, pipe.transform.localPosition.x);
        EngineHost.Step(2);
        Assert.Equal(200, pipe.transform.localPosition.x);
        EngineHost.Step(4);
        Assert.Equal(-200, pipe.transform.localPosition.x);
        EngineHost.Step(4);
        Assert.Equal(200, pipe.transform.localPosition.x);
    }

    [Fact]
    public void myRotateTurnsClockwiseBySpeed()
    {
        MyRotate rotate = new GameObject("Rotate").AddComponent<MyRotate>();
        rotate.speed = 2;
        EngineHost.Step(0.25f);
        // A clockwise turn of 50 degrees over 0.25 s reads as 310, since eulerAngles gives 0..360.
        Assert.Equal(310, rotate.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void myTorqueGivesOneImpulse()
    {
        GameObject obj = new GameObject("Torque");
        Rigidbody2D body = obj.AddComponent<Rigidbody2D>();
        obj.AddComponent<MyTorque>().torque = 5;
        EngineHost.Step(0.5f);
        EngineHost.Step(0.5f);
        // Two steps leave an angular velocity of 5, the torque applied once, not twice.
        Assert.Equal(5, body.angularVelocity);
    }

    [Fact]
    public void myUpGoPushesNowAndEveryUpwardTime()
    {
        GameObject obj = new GameObject("UpGo");
        Rigidbody2D body = obj.AddComponent<Rigidbody2D>();
        MyUpGo upGo = obj.AddComponent<MyUpGo>();
        upGo.upwardTime = 1;
        upGo.forceValue = 100;
        EngineHost.Step(0);
        // A force of 100 over one 0.02 s physics step gives a velocity of 2.
        Assert.Equal(2, body.velocity.y, 3);
        body.velocity = new Vector2(0, -7);
        EngineHost.Step(0.5f);
        // Half a second in, no push has come, so the -7 set above stands. At 1 s the velocity is
        // expected to read 2 again, not -7 plus 2.
        Assert.Equal(-7, body.velocity.y);
        EngineHost.Step(0.5f);
        Assert.Equal(2, body.velocity.y, 3);
    }

    [Fact]
    public void myDropObjTurnsDynamicAfterItsDelay()
    {
        GameObject obj = new GameObject("Drop");
        Rigidbody2D body = obj.AddComponent<Rigidbody2D>();
        body.bodyType = RigidbodyType2D.Kinematic;
        obj.AddComponent<MyDropObj>().delayTime = 1;
        EngineHost.Step(0);
        EngineHost.Step(0.5f);
        // At 0.5 s of a 1 s delay the body is still kinematic.
        Assert.Equal(RigidbodyType2D.Kinematic, body.bodyType);
        EngineHost.Step(0.5f);
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
    }
}
