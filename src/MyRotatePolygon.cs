using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MyRotatePolygon : MonoBehaviour {
    float rotation;
    Tweener rotateTween;
    // Use this for initialization
    void Awake()
    {
      
        // The tag is set in code, so it replaces whatever tag the object was given in the editor.
        gameObject.tag = "RotatePolygon";
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Each tap turns a quarter turn clockwise over 0.3 seconds, and taps are ignored unless the
    /// game is running.
    /// </summary>
    public void rotatePolygon()
    {
        //只有游戏运行的时候才能点击
        if (GameManager.instance.gameState != GameState.GAME_RUNNING)
            return;

        // A turn still playing counts from where it ends, so each tap lands on a quarter step.
        if (!rotateTween.IsActive())
            rotation = GetComponent<RectTransform>().eulerAngles.z;
        //后退90度
        rotation -= 90;
        //若小于等于-360则加360
        while (rotation <= -360)
        {
            rotation += 360;
        }
        rotateTween = transform.DORotate(new Vector3(0,0,rotation),0.3f);
    }
}
