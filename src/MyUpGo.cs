/*
 * Pushes the Rigidbody2D upward by forceValue in Start and again every upwardTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MyUpGo : MonoBehaviour {
    float y;
    Rigidbody2D rb2d;
    public float upwardTime = 3.5f;
    public float forceValue = 1e7f;
    void Start () {
        //记录初始高度
        y = transform.localPosition.y;
        rb2d = transform.GetComponent<Rigidbody2D>();
        upward();
        InvokeRepeating("backPrePos",upwardTime,upwardTime);
    }
    void backPrePos()
    {
        upward();
    }
    void upward()
    {
        // Velocity is cleared first so every push starts from rest and gives the same lift.
        rb2d.velocity = new Vector2(0,0);
        rb2d.AddForce(new Vector2(0,forceValue));
    }
	
	// Update is called once per frame
	void Update () {

		
	}
}
