using UnityEngine;
using UnityEngine.EventSystems;

// The start: plays the engine's part for one level scene. It taps the pipe, drags the slide, taps
// the polygon and lets the ball meet the star, printing what changed.
class Program
{
    static void Main()
    {
        LevelScene scene = LevelScene.build(1);
        EngineHost.Step(0.02f);
        Debug.Log("state before the pipe tap: " + GameManager.instance.gameState);

        scene.pipeIn.onClick();
        Debug.Log("state after the pipe tap: " + GameManager.instance.gameState);
        Debug.Log("ball velocity: " + (Vector3)scene.ball.GetComponent<Rigidbody2D>().velocity);

        Debug.Log("slide body before the drag: " + scene.slideBody.transform.localPosition);
        scene.slide.OnBeginDrag(new PointerEventData { position = new Vector2(100, 100) });
        scene.slide.OnDrag(new PointerEventData { position = new Vector2(130, 120) });
        scene.slide.OnEndDrag(new PointerEventData { position = new Vector2(160, 140) });
        Debug.Log("slide body after the drag: " + scene.slideBody.transform.localPosition);

        scene.polygon.rotatePolygon();
        for (int i = 0; i < 20; i++)
        {
            EngineHost.Step(0.02f);
        }
        Debug.Log("polygon z after its turn: " + scene.polygon.transform.eulerAngles.z);

        scene.star.OnTriggerEnter2D(scene.ball.GetComponent<Collider2D>());
        Debug.Log("star count: " + scene.gameScene.starCount + ", star shown: " + scene.star.gameObject.activeSelf);
    }
}
