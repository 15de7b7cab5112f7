using UnityEngine;

public class MyRotate : MonoBehaviour {
    /// <summary>
    /// Positive values turn clockwise; each unit adds 100 degrees per second.
    /// </summary>
    public float speed = 1;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        //匀速旋转，每秒旋转100*speed度
        gameObject.transform.Rotate(new Vector3(0, 0, -100 * speed) * Time.deltaTime);
    }
}
