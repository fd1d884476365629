/*
 * Runs the walk clip at 1.5x speed while enabled, restoring 1x when disabled.
 */
using UnityEngine;

public class AnimationFast : MonoBehaviour {
	
	public AnimationClip anim_walk;
	
	void OnEnable () {

        animation[anim_walk.name].speed = 1.5f;
	}
	
	void OnDisable (){
		animation[anim_walk.name].speed = 1f;
	}
}
