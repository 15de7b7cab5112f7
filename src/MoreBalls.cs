/*
 * Pickup that, when the ball enters it, swaps that ball for ten smaller balls fired outward in a
 * ring, then hides itself.
 */
using UnityEngine;

public class MoreBalls : MonoBehaviour {
    public GameObject ballFab;
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        // Deactivating both the ball and this pickup means the burst happens once.
        if (other.tag == "MyBall")
        {
            createMoreBalls();
            other.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }
    void createMoreBalls()
    {
        for (int i = 0; i < 10; i++)
        {
            // Directions step by 2π/10 (36 degrees): i = 0 moves along +x and i = 5 along -x, each
            // at speed 30000; scale is set to one, then to 0.4.
            GameObject ballObj = GameObject.Instantiate(ballFab, transform.parent);
            ballObj.transform.parent = transform.parent;
            ballObj.transform.localScale = Vector3.one;
            ballObj.transform.localPosition = transform.localPosition;
            ballObj.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            float speedValue = 30f * 1000;
            ballObj.GetComponent<MyBall>().speed = new Vector2(Mathf.Cos(2 * Mathf.PI * i / 10) * speedValue, Mathf.Sin(2 * Mathf.PI * i / 10) * speedValue);
            ballObj.GetComponent<MyBall>().startAction();
        }
    }
}
