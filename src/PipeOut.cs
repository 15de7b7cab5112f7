using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PipeOut : MonoBehaviour {

    // Use this for initialization
        void Start()
    {
        // The object moves to local x 200, then to -200, taking 4 seconds per leg. The first leg
        // starts wherever the object was placed.
        Sequence seq = DOTween.Sequence();
        seq.Append(
            gameObject.transform.DOLocalMoveX(200f, 4f)
            );
        seq.Append(
            gameObject.transform.DOLocalMoveX(-200f, 4f)
            );
        //无限次循环
        seq.SetLoops(-1);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
