using UnityEngine;

public class MyTorque : MonoBehaviour {

    // Use this for initialization
    public float torque = 1;
    void Start () {
        // The torque is applied as a single impulse at start, and any later spin is left to
        // physics.
        GetComponent<Rigidbody2D>().AddTorque(torque, ForceMode2D.Impulse);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
