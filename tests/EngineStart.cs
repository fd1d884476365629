using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineStart
{
	[Fact]
	public void LoadingSceneLoadsTheNamedSceneAfterHalfASecond()
	{
		Engine.Reset();
		Engine.Register("Loading", () =>
		{
			GameObject screen = new GameObject("LoadingScreen");
			GUITexture texture = screen.AddComponent<GUITexture>();
			texture.texture = new Texture2D(64, 64);
			screen.AddComponent<LoadingScene>()._loadingScreen = texture;
		});
		Engine.Register("Next", () => new GameObject("Next"));
		StaticVariables.sv_LoadScene = "Next";
		Engine.Load("Loading");

		Engine.Run(0.45f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), GameObject.Find("LoadingScreen").guiTexture.pixelInset);
		Engine.Run(0.1f);
		Assert.Equal("Next", Application.loadedLevelName);
		Assert.Null(GameObject.Find("LoadingScreen"));
	}
}
