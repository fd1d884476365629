using UnityEngine;

public class WayPointRendereroff : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Waypoints stay in the scene but are hidden from the start.
        renderer.enabled = false;
	}
}
