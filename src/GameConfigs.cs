using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Game-wide settings, reached through mee, which Awake sets. Shows the ads between levels.
/// </summary>
public class GameConfigs : MonoBehaviour
{
	public static GameConfigs mee;
	//--------------------------------------------------
	void Awake()
	{
		mee = this;
	}
	//--------------------------------------------------
	public void ShowAd()
	{
		// AndroidInApps sets NoAdsBuy to 1 on the no-ads purchase.
		if(PlayerPrefs.GetInt("NoAdsBuy") == 1)
		{
			return;
		}
		
		Advertisement.Show();
	}
	//--------------------------------------------------
}
