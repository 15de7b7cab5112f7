/*
 * Assembles one level by hand, with no scene file: a camera carrying GameScene, a sound object
 * carrying SoundManager, and a Level root whose children carry the tip, slide, polygon, pipe,
 * ball, star and TaiJi scripts. build stores those scripts and key objects in the fields so a
 * caller can drive them directly. Each script's Awake runs inside its AddComponent call, so values
 * set on it afterwards are seen only from Start onward, on the first frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level scene as the editor would hold it, built from the game's own scripts.
/// </summary>
public class LevelScene
{
    public GameScene gameScene;
    public Level level;
    public GameObject tip;
    public MySlide slide;
    public GameObject slideBody;
    public MyRotatePolygon polygon;
    public PipeIn pipeIn;
    public MyBall ball;
    public MyStar star;
    public TaiJi taiJi;

    public static LevelScene build(int levelIndex)
    {
        LevelScene scene = new LevelScene();
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        scene.gameScene = camera.AddComponent<GameScene>();

        GameObject sound = new GameObject("SoundManager");
        sound.AddComponent<AudioSource>();
        // The AudioSource is added first so that PlayStar's GetComponent finds it.
        sound.AddComponent<SoundManager>().starClip = new AudioClip { name = "star" };

        // child also gives each object a RectTransform, so the sizeDelta lines below find one;
        // with a plain Transform, GetComponent<RectTransform> would return null.
        GameObject levelObj = new GameObject("Level", typeof(RectTransform));
        scene.tip = child("Tip", levelObj);
        scene.tip.AddComponent<Rigidbody2D>();
        scene.tip.AddComponent<BoxCollider2D>();

        GameObject slideObj = child("Slide", levelObj);
        slideObj.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 100);
        scene.slideBody = child("SlideBody", slideObj);
        scene.slideBody.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
        scene.slide = slideObj.AddComponent<MySlide>();
        scene.slide.isHrion = true;
        scene.slide.slideBody = scene.slideBody;

        scene.polygon = child("Polygon", levelObj).AddComponent<MyRotatePolygon>();

        GameObject pipeObj = child("PipeIn", levelObj);
        pipeObj.AddComponent<Button>();
        scene.pipeIn = pipeObj.AddComponent<PipeIn>();
        scene.pipeIn.pipeBlock = child("PipeBlock", pipeObj);

        GameObject ballObj = child("MyBall", levelObj);
        // GameScene.startGameRunning finds the ball by this tag.
        ballObj.tag = "MyBall";
        ballObj.transform.localPosition = new Vector3(0, 800, 0);
        // Kinematic keeps the ball still until MyBall.startAction makes it Dynamic and applies
        // speed as a force.
        ballObj.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        ballObj.AddComponent<CircleCollider2D>();
        scene.ball = ballObj.AddComponent<MyBall>();
        scene.ball.speed = new Vector2(0, -500);

        scene.star = child("Star", levelObj).AddComponent<MyStar>();
        scene.taiJi = child("TaiJi", levelObj).AddComponent<TaiJi>();

        scene.level = levelObj.AddComponent<Level>();
        scene.level.levelIndex = levelIndex;
        scene.level.isDragMove = true;
        scene.level.bottomBoundY = 1000;
        scene.level.tipGameObjects = new List<GameObject> { scene.tip };
        return scene;
    }

    static GameObject child(string name, GameObject parent)
    {
        GameObject obj = new GameObject(name, typeof(RectTransform));
        obj.transform.parent = parent.transform;
        return obj;
    }
}
