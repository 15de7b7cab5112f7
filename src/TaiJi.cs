using UnityEngine;

public class TaiJi : MonoBehaviour {

    // Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        //匀速旋转，每秒旋转100度
        gameObject.transform.Rotate(new Vector3(0, 0, 100) * Time.deltaTime);
    }
    //小球接触太极
    public void OnTriggerEnter2D(Collider2D other)
    {
        //若是小球接触的，则改变小球的重力方向——隐藏自己
        if (other.tag == "MyBall")
        {
            // Negating the current scale flips gravity, so a second token flips it back.
            // Deactivating the token makes it trigger only once.
            other.gameObject.GetComponent<Rigidbody2D>().gravityScale *= -1;
            this.gameObject.SetActive(false);
        }
    }
}
