/*
 * Sends moveObj from one edge of this object's width to the other and back with a DOTween sequence
 * that loops forever, starting at the left edge when isLeftStart is set and at the right edge
 * otherwise. The edges are worked out once in Start, and y and z keep their starting values.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MyMove : MonoBehaviour {

    // Use this for initialization
    public GameObject moveObj;
    public bool isLeftStart = true;
    /// <summary>
    /// Each leg takes half this object's width divided by 300 seconds: a 600-wide frame gives 1
    /// second, and a 100-wide moveObj then runs between x -250 and 250, so its whole width stays
    /// inside.
    /// </summary>
    void Start () {
        //取得自身大小的一般
        float boundX = GetComponent<RectTransform>().sizeDelta.x / 2;
        //取得目標大小的一半
        float targetW = moveObj.GetComponent<RectTransform>().sizeDelta.x / 2;
        //目标的位置
        Vector3 pos = moveObj.transform.localPosition;
        //设置需要运行的时间
        float time = boundX / 300f;
        //表现序列
        Sequence seq = DOTween.Sequence();
        //判断按照顺序，左开始
        if (isLeftStart)
        {
            //移动到最左边
            moveObj.transform.localPosition = new Vector3(-boundX + targetW, pos.y, pos.z);
            seq.Append(
            //移动到最友边
            moveObj.transform.DOLocalMoveX(boundX - targetW, time)
            );
            //移动到最左边
            seq.Append(
            moveObj.transform.DOLocalMoveX(-boundX + targetW, time)
            );
        }
        else
        {
            //移动到最右边
            moveObj.transform.localPosition = new Vector3(boundX - targetW, pos.y, pos.z);
            seq.Append(
            //移动到最左边
            moveObj.transform.DOLocalMoveX(-boundX + targetW, time)
            );
            //移动到最友边
            seq.Append(
            moveObj.transform.DOLocalMoveX(boundX - targetW, time)
            );
        }
        //循环无数次
        seq.SetLoops(-1);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
