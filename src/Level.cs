/*
 * Runs one level's board: hint objects stay hidden and collision-free until requested, slide
 * positions and rotating-polygon angles are saved and restored per levelIndex through PrefManager,
 * and the board scrolls vertically. Scrolling comes from pointer drags forwarded to setMovePos
 * and, while the game runs in drag mode, from following the ball in Update; both clamp to
 * 0..bottomBoundY. Saved data pairs the i-th '|' entry with the i-th object found by tag, so
 * saving and restoring depend on the same find order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Level : MonoBehaviour {
    public int levelIndex = 0;
    [HideInInspector]
    public Vector3 startPos;
    public bool isDragMove = false;
    [HideInInspector]
    public float bottomBoundY;
    /// <summary>
    /// Found once in Awake; Update reads its local position to follow the ball.
    /// </summary>
    GameObject myBallObj;
    public bool isHaveTip = false;
    public List<GameObject> tipGameObjects;
    void Awake()
    {
        gameObject.tag = "Level";
        myBallObj = GameObject.FindWithTag("MyBall");
    }
    // Use this for initialization
    void Start () {
        // Every 2D body and collider is destroyed before hiding, so showTipsCallBack later reveals
        // purely visual hints the ball cannot hit.
        for (int i = 0; i < tipGameObjects.Count; i++)
        {
            destroyAll(tipGameObjects[i].GetComponents<Rigidbody2D>());
            destroyAll(tipGameObjects[i].GetComponents<PolygonCollider2D>());
            destroyAll(tipGameObjects[i].GetComponents<CircleCollider2D>());
            destroyAll(tipGameObjects[i].GetComponents<BoxCollider2D>());
            tipGameObjects[i].SetActive(false);
        }
        initSlideObjs();
        initRotatePolygonObjs();
    }
    void destroyAll<T>(T[] objs) where T: Component
    {
        for (int i = 0; i < objs.Length; i++)
        {
            Destroy(objs[i]);
        }
    }
    void initSlideObjs()
    {
        string savedDataStr = PrefManager.getSlidePosDataByLevel(levelIndex);
        if (savedDataStr != string.Empty)
        {
            GameObject[] allSlides = PrefManager.FindObjectsWithMyTag("MySlide");

            // The saved string ends with '|', so Split adds an empty last entry; the loop is
            // bounded by the slide count and needs one entry per slide.
            string[] savedDataStrArr = savedDataStr.Split('|');
            for (int i = 0; i < allSlides.Length; i++)
            {
                // Each entry is Vector3.ToString("R") output such as "(1.5, 2, 0)", exact to the float.
                Vector3 item = ParseV3Str(savedDataStrArr[i]);
                allSlides[i].GetComponent<MySlide>().setSlidePos(item);
            }
        }
    }
    void initRotatePolygonObjs()
    {
        string savedDataStr = PrefManager.getRotatePolygonDataByLevel(levelIndex);
        D.d(savedDataStr);
        if (savedDataStr != string.Empty)
        {
            GameObject[] allPolygons = PrefManager.FindObjectsWithMyTag("RotatePolygon");
            // Same layout as the slide data: one z angle per polygon in find order.
            string[] savedDataStrArr = savedDataStr.Split('|');
            for (int i = 0; i < allPolygons.Length; i++)
            {
                // Only z is stored, so x and y rotation become zero on restore.
                allPolygons[i].GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, float.Parse(savedDataStrArr[i]));
            }
        }
    }
    public void saveLevelData()
    {
        saveLevelSlideData();
        saveRotatePolygonData();
    }
    public void saveLevelSlideData()
    {
        GameObject[] allSlides = PrefManager.FindObjectsWithMyTag("MySlide");
        // Every entry, including the last, is followed by '|'.
        string dataStr = string.Empty;
        for (int i = 0; i < allSlides.Length; i++)
        {
            dataStr += allSlides[i].GetComponent<MySlide>().getSlidePos().ToString("R") + "|";
        }
        PrefManager.saveSlidePosData(levelIndex, dataStr);
        D.d("slideDataStr==" + dataStr);
    }
    public void saveRotatePolygonData()
    {
        GameObject[] allPolygons = PrefManager.FindObjectsWithMyTag("RotatePolygon");
        string dataStr = string.Empty;
        for (int i = 0; i < allPolygons.Length; i++)
        {
            dataStr += allPolygons[i].GetComponent<RectTransform>().eulerAngles.z + "|";
        }
        PrefManager.saveRotatePolygonData(levelIndex, dataStr);
    }
    Vector3 ParseV3Str(string str)
    {
        // Strips the parentheses from "(1.0, 2.0, 0.0)" and splits on commas; float.Parse accepts
        // the leading spaces and reads the invariant format that Vector3.ToString writes.
        str = str.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] arr = str.Split(',');
        return new Vector3(float.Parse(arr[0], CultureInfo.InvariantCulture), float.Parse(arr[1], CultureInfo.InvariantCulture), float.Parse(arr[2], CultureInfo.InvariantCulture));
    }
    // Update is called once per frame
    void Update () {
        // When the ball's local y is below 600 the board takes the opposite value: ball y -300
        // gives board y 300, and ball y 200 gives -200, which setPos clamps to 0.
        if (GameManager.instance.gameState == GameState.GAME_RUNNING && isDragMove)
        {
            Vector3 ballPos = myBallObj.transform.localPosition;
            if (ballPos.y < 600)
            {
                setPos(new Vector3(0, -myBallObj.transform.localPosition.y, 0));
            }
        }
    }
    public void setMovePos(Vector3 pos)
    {
        if (!isDragMove)
            return;
        // Moves by the pointer change since the previous event: startPos.y 100, pos.y 130 and
        // board y 50 give 80, then startPos.y becomes 130.
        float offset = pos.y - startPos.y;
        float newPosY = 0;
        float bottomY = transform.localPosition.y + offset;
        if (bottomY < 0)
        {
            newPosY = 0;
        }
        else if (bottomY > bottomBoundY)
        {
            newPosY = bottomBoundY;
        }
        else
        {
            newPosY = bottomY;
        }
        transform.localPosition = new Vector3(0, newPosY, 0);
        startPos = pos;
    }
    /// <summary>
    /// Absolute counterpart of setMovePos with the same clamp; x and z are set to 0.
    /// </summary>
    void setPos(Vector3 pos)
    {
        float newPosY = 0;
        if (pos.y < 0)
        {
            newPosY = 0;
        }
        else if (pos.y > bottomBoundY)
        {
            newPosY = bottomBoundY;
        }
        else
        {
            newPosY = pos.y;
        }
        transform.localPosition = new Vector3(0, newPosY, 0);
    }
    public void showTipsCallBack()
    {
        for (int i = 0; i < tipGameObjects.Count; i++)
        {
            tipGameObjects[i].SetActive(true);
        }
    }
}
