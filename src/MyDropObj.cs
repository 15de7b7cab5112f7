using DG.Tweening;
using UnityEngine;

public class MyDropObj : MonoBehaviour
{
    public float delayTime = 1;
    // Use this for initialization
    void Start()
    {
        // The piece stays as placed until delayTime seconds pass, then becomes a dynamic body and
        // falls.
        Invoke("setObjDaynamic", delayTime);

    }
    void setObjDaynamic()
    {
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
