/*
 * Sizes this GUITexture in proportion to a 1280 by 800 page, anchored at 0,0: a 128-pixel-wide
 * texture on a 1920-wide screen gets 192 pixels.
 */
using UnityEngine;

/*
 * For scaling each GUI Textures
 **/

public class GuiTextureResolution : MonoBehaviour {

	// Use this for initialization
	float GUIPageWidth = 1280;
	float GUIPageHeight = 800;
	GUITexture mgui_btn;
	void Start () {
		mgui_btn = gameObject.GetComponent<GUITexture> ();
		GuiTextureSizer (mgui_btn);
	}
	
	void GuiTextureSizer (GUITexture GUITextureName) {
		GUITextureName.pixelInset = 
			new Rect (0, 0, Screen.width * (GUITextureName.texture.width / GUIPageWidth), 
			          Screen.height * (GUITextureName.texture.height / GUIPageHeight));
	}
}
