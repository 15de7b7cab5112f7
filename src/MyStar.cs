using UnityEngine;

public class MyStar : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Only colliders tagged MyBall count. Deactivating the star keeps it from being collected
    /// twice.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        //若小球碰到星星则收集并隐藏自身
        if (other.tag == "MyBall")
        {
            GameManager.instance.gameScene.addStar();
            SoundManager.instance.PlayStar();
            //隐藏自身
            this.gameObject.SetActive(false);
        }
    }
}
