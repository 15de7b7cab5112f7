using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PipeIn : MonoBehaviour {
    public GameObject pipeBlock;
	// Use this for initialization
	void Start () {

	}
    //点击开始，开始游戏
    public void onClick()
    {
        //关闭
        GetComponent<Button>().enabled= false;
        // The button is disabled first, so further taps cannot start the level again.
        pipeBlock.SetActive(false);

        //开始运行
        GameObject MC = GameObject.FindGameObjectWithTag("MainCamera");
        // This needs an object tagged MainCamera that carries GameScene, and a Level on this
        // object's parent.
        MC.GetComponent<GameScene>().startGameRunning();
        //保存
        transform.parent.GetComponent<Level>().saveLevelData();
    }

    // Update is called once per frame
    void Update () {
		
	}
}
