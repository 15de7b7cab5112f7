using UnityEngine;

public class MyBall : MonoBehaviour
{
    public Vector2 speed;
    /// <summary>
    /// The ball waits in place until the run starts, then falls and is pushed by speed.
    /// </summary>
    public void startAction()
    {
        Rigidbody2D rb2d = GetComponent<Rigidbody2D>();
        rb2d.bodyType = RigidbodyType2D.Dynamic;
        rb2d.AddForce(speed);
    }
}
