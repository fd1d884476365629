using UnityEngine;

public class WheelRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Spins 200 degrees per second around the local X axis, independent of frame rate.
		transform.Rotate(Vector3.right * Time.deltaTime * 200f );
	}
}
