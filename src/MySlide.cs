/*
 * Lets the player drag slideBody inside this object's rectangle, along x, y or both as isHrion and
 * isVer allow. Start works out how far the body's centre may sit from the frame's centre. Each
 * drag event then adds the pointer's screen movement to the body's world position and undoes the
 * step if the body would leave those limits. Drags do nothing unless the game is running.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MySlide : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerUpHandler
{
    //是否可以水平拖拽
    public bool isHrion = false;
    //是否可以竖直拖拽
    public bool isVer = false;
    //要拖拽的主体
    public GameObject slideBody;
    //设置边界是水平方向边界
    float boundX;
    //设置边界的竖直方向边界
    float boundY;
    //目标的宽度的一半
    float bodyWR;
    //目标的高度的一半
    float bodyHR;
    //按下的位置
    Vector3 startPos;
    // Use this for initialization
    void Awake()
    {

        gameObject.tag = "MySlide";
    }
    /// <summary>
    /// Each limit is the frame's half size minus the body's scaled half size, with the body's width
    /// and height swapped at 90 or 270 degrees. A 400x600 frame with a 100x50 body turned 90
    /// degrees gives bodyWR 25, bodyHR 50, boundX 175 and boundY 250.
    /// </summary>
    void Start()
    {
        //计算边界
        boundX = GetComponent<RectTransform>().sizeDelta.x / 2;
        boundY = GetComponent<RectTransform>().sizeDelta.y / 2;
        //算了算移动目标距离
        //计算按照scale放大后的目标size
        float tScaleX = slideBody.GetComponent<RectTransform>().localScale.x;
        float tScaleY = slideBody.GetComponent<RectTransform>().localScale.y;
        //移动边界大小
        if (Mathf.Abs(slideBody.GetComponent<RectTransform>().localEulerAngles.z) % 180 == 90)
        {
            //目标宽度与高度对调
            bodyHR = (tScaleX * slideBody.GetComponent<RectTransform>().sizeDelta.x) / 2;
            bodyWR = (tScaleY * slideBody.GetComponent<RectTransform>().sizeDelta.y) / 2;
        }
        else
        {
            //目标宽度高度相应保存
            bodyWR = (tScaleX * slideBody.GetComponent<RectTransform>().sizeDelta.x) / 2;
            bodyHR = (tScaleY * slideBody.GetComponent<RectTransform>().sizeDelta.y) / 2;
        }
        //设置边界
        boundX -= bodyWR;
        boundY -= bodyHR;
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Only the axes that can be dragged are checked, so with both flags off every position counts
    /// as inside.
    /// </summary>
    bool isIn(Vector3 pos)
    {
        //获取子对象的坐标pos和边界
        //如果是垂直拖动，则判断坐标是否超出边界，如果超出边界返回false
        if (isVer)
        {
            if (pos.y < -boundY || pos.y > boundY)
            {
                return false;
            }
        }
        //如果是水平拖动,规定如果坐标x大于 x边界或 x小于-x边界 则返回false 
        if (isHrion)
        {
            if (pos.x < -boundX || pos.x > boundX)
            {
                return false;
            }
        }
        return true;
    }

    void setSlideBodyPos(Vector3 pointerPos)
    {
        if (GameManager.instance.gameState != GameState.GAME_RUNNING)
            return;
        Vector3 offset = pointerPos - startPos;
        //更新位置
        startPos = pointerPos;
        Vector3 tempPos = slideBody.transform.position + offset;
        Vector3 oldPos = slideBody.transform.position;

        Vector3 next = oldPos;
        if (isHrion && isVer)
        {
            next = tempPos;
        }
        else if (isHrion)
        {
            next = new Vector3(tempPos.x, oldPos.y, 0);
        }
        else if (isVer)
        {
            next = new Vector3(oldPos.x, tempPos.y, 0);
        }

        slideBody.transform.position = next;

        // A step that would cross a limit is undone in full instead of clamped, so a fast drag can
        // stop short of the edge.
        if (!isIn(slideBody.transform.localPosition))
        {
            slideBody.transform.position = oldPos;
        }
    }
    /// <summary>
    /// Writes the position directly, with no limit check.
    /// </summary>
    public void setSlidePos(Vector3 v3)
    {
        slideBody.transform.localPosition = v3;
    }
    public Vector3 getSlidePos()
    {
        return slideBody.transform.localPosition;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (GameManager.instance.gameState != GameState.GAME_RUNNING)
            return;
        startPos = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        setSlideBodyPos(eventData.position);

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        setSlideBodyPos(eventData.position);
    }

    public void OnPointerClick(PointerEventData eventData)
    {

    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }
}
