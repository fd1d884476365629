/*
 * Scrolls this object up and down between _min and _max, using touch drags, or mouse drags when
 * sv_forMobile is false. Input moves a target height, and the object eases toward that target each
 * frame.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour {
	
	GameObject _target;
	
	public float _min;
	public float _max;
	
	Vector3 _targetVal;
	
	// Use this for initialization
	void Start () {
		_target = gameObject;
		_targetVal = transform.position;
		
		_targetVal.y = _min;
		
		// Start sets this to true, so the mouse branch runs only if other code clears the flag
		// afterwards.
		StaticVariables.sv_forMobile = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	if(StaticVariables.sv_forMobile)
											{
				
				foreach(Touch _touch in Input.touches)
				{
						if(_touch.phase == TouchPhase.Began){
					}
		
					if(_touch.phase == TouchPhase.Moved){ 
						_targetVal.y += (_touch.deltaPosition.y * Time.deltaTime * 5.0f);
						}
		
					if(_touch.phase == TouchPhase.Ended){
					}
				}	
			}else{
		
			if (Input.GetMouseButtonDown(0))
			{
			}
		if (Input.GetMouseButton(0))
			{
		_targetVal.y += Input.GetAxis ("Mouse Y")*Time.deltaTime*2.0f;	
		}
	
		if (Input.GetMouseButtonUp(0))
			{
		}
		
		
			}
		
	// Clamping the target, rather than the position, keeps input from pushing it past either
	// limit.
	_targetVal.y = Mathf.Clamp(_targetVal.y, _min, _max);
		
		// Each frame covers about 4 × deltaTime of the remaining gap; at 60 fps that is roughly
		// 7%.
		transform.position = Vector3.Lerp(transform.position, _targetVal,Time.deltaTime*4.0f);
		
	}
}
