using UnityEngine;


//this class will handle the GUITexture size depending on the width and height values.
[RequireComponent(typeof(GUITexture))]
public class GUISizeHandler : MonoBehaviour {
	//static-unity handled classes
	private GUITexture _guiTexture;
	
	//input screen width and height.
	private float screenWidth = 1280;
	/// <summary>
	/// Textures are authored for 1280 by 800; each axis scales separately, so aspect ratio can
	/// change.
	/// </summary>
	private float screenHeight = 800;
	
	// Use this for initialization
	void OnEnable ()
	{
		_guiTexture = GetComponent<GUITexture>();
		
		if(_guiTexture != null)
		{
			resizeTexture();
		}
	}
	
	//resizes the GUITexture depending on the screen size
	private void resizeTexture()
	{
		if(_guiTexture != null)
		{
			// Example: a 128 pixel wide texture on a 1920 wide screen becomes 192 pixels wide.
			_guiTexture.pixelInset = new Rect (_guiTexture.pixelInset.x, _guiTexture.pixelInset.y, _guiTexture.texture.width / screenWidth * Screen.width, _guiTexture.texture.height / screenHeight * Screen.height);
		}
	}
}
