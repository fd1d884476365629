/*
 * Gathers each child's MoveUIBase on enable and reverses it right away. MoveInGUI and MoveOutGUI
 * then run CallStart or Reverse on all of them.
 */
using UnityEngine;

public class UIparent : MonoBehaviour {
	
	public MoveUIBase[] _moveGUI;	
	
	void Awake()
	{}
	
	void OnEnable () {
		// Rebuilt on every enable, so a child added while the object was disabled is picked up.
		_moveGUI = new MoveUIBase[this.transform.childCount];
		for (int i = 0; i < this.transform.childCount; i++)
		{
			_moveGUI[i] = this.transform.GetChild(i).GetComponent<MoveUIBase>();
			_moveGUI[i].Reverse();
		}
	}	
	
	void Start () {
	}
	
	public void MoveInGUI()
	{
		for (int i = 0; i < this.transform.childCount; i++)
		{
			_moveGUI[i].CallStart();
	}}
	
	
	public void MoveOutGUI()
	{
		for (int i = 0; i < this.transform.childCount; i++)
		{			
			_moveGUI[i].Reverse();
		}
	}
}
