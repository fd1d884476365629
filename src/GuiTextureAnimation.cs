/*
 * Animates _target's GUITexture through the _loading textures, delay seconds each. With loopAnim
 * it starts in Start and repeats; otherwise SplashNow starts it after centring this object's
 * texture.
 */
using UnityEngine;
using System.Collections;

public class GuiTextureAnimation : MonoBehaviour {

	public GameObject _target;
	public Texture[] _loading;
	public bool loopAnim;
	
	public float delay = 0.1f;

	// Use this for initialization

	void Start () {
		if (loopAnim)
			SplashNow ();
	}

	public void SplashNow (){
	if (!loopAnim)
	{
		Rect pixel = guiTexture.pixelInset;
		pixel.x = -(pixel.width/2);
		pixel.y = -(pixel.height/2);
		guiTexture.pixelInset = pixel;
	}
		StartCoroutine ("ChangeTexture");
	}
	
	IEnumerator ChangeTexture ()
	{
		for (int i = 0; i < _loading.Length; i++) {
			
			_target.guiTexture.texture = _loading [i];
			yield return new WaitForSeconds (delay); 
		}
		if (loopAnim)
		{
			StartCoroutine ("ChangeTexture");
			
		}
	}
}
