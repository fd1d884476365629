using UnityEngine;

/// <summary>
/// One element of a UIparent panel or of ButtonAnims. CallStart slides it to its place on screen,
/// Reverse slides it out by mv_Offset. The tweens ignore the time scale, so they also run while
/// the game is paused.
/// </summary>
public class MoveUIBase : MonoBehaviour
{
	public Vector3 mv_Offset;
	public float mf_MoveTime = 0.5f;
	
	private Vector3 mv_OnScreenPosition;
	private bool mb_PositionRecorded;
	//--------------------------------------------------
	public void CallStart()
	{
		RecordOnScreenPosition();
		MoveTo(mv_OnScreenPosition);
	}
	//--------------------------------------------------
	public void Reverse()
	{
		RecordOnScreenPosition();
		MoveTo(mv_OnScreenPosition + mv_Offset);
	}
	//--------------------------------------------------
	void RecordOnScreenPosition()
	{
		// The place set in the scene is taken on the first call, not in Awake, because
		// UIparent.OnEnable may call Reverse before this component's Awake.
		if(!mb_PositionRecorded)
		{
			mv_OnScreenPosition = transform.localPosition;
			mb_PositionRecorded = true;
		}
	}
	//--------------------------------------------------
	void MoveTo(Vector3 _target)
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", _target.x, "y", _target.y, "z", _target.z, "time", mf_MoveTime, "islocal", true, "easetype", iTween.EaseType.easeOutSine, "IgnoreTimeScale", true));
	}
	//--------------------------------------------------
}
