using UnityEngine;

public class JustRotating : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 100 degrees per second around world up, independent of frame rate.
		transform.Rotate(Vector3.up, Time.deltaTime * 100);
	}
}
