using UnityEngine;

/// <summary>
/// A button of the selection scene: a theme button (ms_theme set), a level button (mi_level set)
/// or a dog arrow (mi_dogStep 1 or -1). It reads its own click, as SoundControl does, and hands
/// the choice to LevelSelection.
/// </summary>
public class SelectionButton : MonoBehaviour {

	public string ms_theme;
	public int mi_level;
	public int mi_dogStep;

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonUp(0))
        {
            MouseButtonClick(Input.mousePosition);
        }
	}

	void MouseButtonClick( Vector3 MousePosi)
    {
		// A hidden button, or one whose texture is turned off, ignores clicks.
		if (!guiTexture.GetScreenRect().Contains(MousePosi) || !guiTexture.enabled || !gameObject.activeInHierarchy)
		{
			return;
		}
		LevelSelection _select = LevelSelection.ms_selectScript;
		if(!string.IsNullOrEmpty(ms_theme))
		{
			StaticVariables.sv_selectedTheme = ms_theme;
			_select.LevelSelectionMenu();
		}
		else if(mi_level > 0)
		{
			StaticVariables.sv_selectedlvl = "Level" + mi_level;
			_select.LevelLockCheck(mi_level);
		}
		// An arrow waits until the dogs have stopped walking.
		else if(!_select.mb_btnPressed)
		{
			_select.mi_dogNumber += mi_dogStep;
			if(mi_dogStep > 0)
			{
				_select.DogModelNext();
			}
			else
			{
				_select.DogModelPrev();
			}
			_select.DogToDisplay();
		}
	}
}
