/*
 * Keeps a visible wheel on its WheelCollider each frame. A raycast runs down from the collider
 * centre for suspension plus radius. A hit puts the wheel one radius above the hit point; a miss
 * puts it at full suspension drop. The wheel then spins by rpm and takes the steer angle.
 */
using UnityEngine;

public class wheelalign : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	private float rotationvalue = 0.0f;
	public WheelCollider corresponding;
	
		void Update () {
			RaycastHit hit;
			Vector3 warpos = corresponding.transform.TransformPoint(corresponding.center);
			if (Physics.Raycast(warpos, -corresponding.transform.up,out hit,corresponding.suspensionDistance+ corresponding.radius))
			{
			transform.position = hit.point + (corresponding.transform.up * corresponding.radius);
			}else {
			transform.position = warpos - (corresponding.transform.up * corresponding.suspensionDistance);	
			}
			
			// rpm times 6 gives degrees per second (360 / 60); at 100 rpm a 0.02 s frame adds 12
			// degrees.
			rotationvalue+= corresponding.rpm*(6)*Time.deltaTime;
			transform.rotation = corresponding.transform.rotation*Quaternion.Euler(rotationvalue,corresponding.steerAngle,0);
			
		}
		void OnCollisionEnter (Collision col)
		{
			if(col.gameObject)
			{
				// Re-parents whatever hits the wheel under it, so that object then moves with the
				// wheel.
				col.transform.parent = transform;
			}
		}
}
