/*
 * Drives the menu scenes (main menu, loading screen and selection scene) through Play and Engine
 * and checks camera and button positions, animations, sound, billing results and what gets saved
 * or selected. Positions are compared with Near, which allows a distance of up to 0.05. Tests that
 * need saved prefs or test purchases set them between Play.Reset and Engine.Load, so the scene
 * finds them when it starts. Main menu tests wait 13 seconds for the intro to finish before they
 * use any page.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static void Near(Vector3 expected, Vector3 actual)
	{
		// The message shows both vectors, so a failure tells how far off the position was.
		Assert.True(Vector3.Distance(expected, actual) < 0.05f, "expected " + expected + ", was " + actual);
	}

	[Fact]
	public void FirstLaunchPlaysTheIntroAndALaterVisitSkipsToItsEnd()
	{
		Play.Load("MainMenu");
		// On the first load the intro walks the dog for about 13 seconds, then ends with it alert
		// and the camera and settings button in their final places.
		Play.Type("wait 7");
		Assert.Equal("anim_Walk", Play.Get<Animation>("IntroDog").lastPlayed);
		Play.Type("wait 6");
		Assert.Equal("anim_Alert", Play.Get<Animation>("IntroDog").lastPlayed);
		Near(new Vector3(-285.5f, 0.5f, 164.8f), Play.Find("IntroDog").transform.position);
		Near(new Vector3(-277, 2, 161.7f), Play.Find("MainCamera").transform.position);
		Near(new Vector3(0.93f, 0.88f, 0), Play.Find("SettingsBtn").transform.position);

		// Loading the main menu a second time puts the camera, dog, animation and settings button
		// at the intro's end within one second.
		Play.Type("load MainMenu\nwait 1");
		Near(new Vector3(-277, 2, 161.7f), Play.Find("MainCamera").transform.position);
		Near(new Vector3(-285.5f, 0.5f, 164.8f), Play.Find("IntroDog").transform.position);
		Assert.Equal("anim_Alert", Play.Get<Animation>("IntroDog").lastPlayed);
		Near(new Vector3(0.93f, 0.88f, 0), Play.Find("SettingsBtn").transform.position);
	}

	[Fact]
	public void MenuPagesMoveTheCameraAndTheSettingsDogDoesItsShow()
	{
		Play.Load("MainMenu");
		Play.Type("wait 13\nsend MainCamera Settings\nwait 3.2");
		Near(new Vector3(-278.3842f, 2.677137f, 186.7328f), Play.Find("MainCamera").transform.position);
		Assert.Contains("Pissing Settings", Play.Log());
		// On the settings page the dog pisses with the particle emitter on. About 6.8 seconds
		// after arriving it is back to idle with the emitter off.
		Assert.Equal("anim_piss", Play.Get<Animation>("SettingsDog").lastPlayed);
		Assert.True(Play.Get<ParticleEmitter>("PissEffect").emit);
		Play.Type("wait 3.6");
		Assert.Equal("anim_idle", Play.Get<Animation>("SettingsDog").lastPlayed);
		Assert.False(Play.Get<ParticleEmitter>("PissEffect").emit);

		Play.Type("send MainCamera StorePage\nwait 1.1");
		Near(new Vector3(-278.9012f, 2.912734f, 140.5893f), Play.Find("MainCamera").transform.position);
		Near(new Vector3(0.5f, 0.92f, 0), Play.Find("StoreTitle").transform.position);
		Play.Type("send MainCamera MenuPage\nwait 1.1");
		Near(new Vector3(-277, 2, 161.7f), Play.Find("MainCamera").transform.position);
		Near(new Vector3(0.93f, 0.88f, 0), Play.Find("SettingsBtn").transform.position);
		// Leaving the store moves its title away from its on-screen height of 0.92.
		Assert.NotEqual(0.92f, Play.Find("StoreTitle").transform.position.y);
	}

	[Fact]
	public void SoundButtonTurnsAllSoundOffAndOn()
	{
		Play.Load("MainMenu");
		Play.Type("wait 13\nsend MainCamera Settings\nwait 1\ntap SoundBtn");
		// Each tap on SoundBtn switches the global listener volume between 0 and 1 and swaps the
		// button texture to match.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sound_off", Play.Get<GUITexture>("SoundBtn").texture.name);
		Play.Type("tap SoundBtn");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("sound_on", Play.Get<GUITexture>("SoundBtn").texture.name);
	}

	[Fact]
	public void StoreStartsBillingAndFindsNothingOwned()
	{
		Play.Load("MainMenu");
		Play.Type("wait 0.1");
		// With nothing owned, billing reports 0 purchases out of 3 SKUs, and none of the unlock
		// prefs are written.
		Assert.Contains("total purchases: 0, total skus: 3", Play.Log());
		Assert.False(PlayerPrefs.HasKey("NoAdsBuy"));
		Assert.False(PlayerPrefs.HasKey(GameDataSave.pref_sCurrentDogLevel));
		Assert.False(PlayerPrefs.HasKey(GameDataSave.pref_sCityUnlocked));
	}

	[Fact]
	public void RestoredPurchasesRemoveAdsAndOpenDogsAndLevels()
	{
		Play.Reset();
		// The three product ids count as owned, so restoring them saves no-ads, dog level 15 and
		// 10 unlocked levels in both themes.
		GoogleIAB.setOwnedPurchasesForTests("com.cute.dog.simulator.noads", "com.cute.dog.simulator.unlockdogs", "com.cute.dog.simulator.unlockdogsandlevels");
		Engine.Load("MainMenu");
		Play.Type("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
		Assert.Equal(15, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel));
		Assert.Equal(10, PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked));
		Assert.Equal(10, PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked));
		// Called with no ids, so the owned purchases do not carry over into later tests.
		GoogleIAB.setOwnedPurchasesForTests();
	}

	[Fact]
	public void ModeSignLoadsTheLoadingScreenThenTheDogs()
	{
		Play.Load("MainMenu");
		// The sign saves the mode and opens LoadScene, which stays between 0.45 and 0.55 seconds
		// before the selection scene loads.
		Play.Type("wait 13\ntap FreeRoamSign");
		Assert.Equal("FreeRoam", StaticVariables.sv_selectedGameMode);
		Assert.Equal("LoadScene", Application.loadedLevelName);
		Assert.Equal("Loading.", Play.Get<TextMesh>("LoadingText").text);
		Play.Type("wait 0.45");
		Assert.Equal("LoadScene", Application.loadedLevelName);
		Play.Type("wait 0.1");
		Assert.Equal("SelectionScene", Application.loadedLevelName);
		Play.Type("wait 4.5");
		Assert.Equal(1, Play.Get<LevelSelection>("MainCamera").mi_dogNumber);
		Near(new Vector3(148.7285f, -0.1074042f, 79.81f), Play.Find("Dog1").transform.position);
	}

	[Fact]
	public void LoadingScreenGrowsItsDotsAndCyclesItsFrames()
	{
		Play.Load("LoadScene");
		// After 1.05 seconds the text has two dots, and one second later it is back to one. The
		// dog texture changes between 2.05 and 2.15 seconds.
		Play.Type("wait 1.05");
		Assert.Equal("Loading..", Play.Get<TextMesh>("LoadingText").text);
		string frame = Play.Get<GUITexture>("LoadingDog").texture.name;
		Play.Type("wait 1");
		Assert.Equal("Loading.", Play.Get<TextMesh>("LoadingText").text);
		Play.Type("wait 0.1");
		Assert.NotEqual(frame, Play.Get<GUITexture>("LoadingDog").texture.name);
	}

	[Fact]
	public void ChallengesChooseThemeLevelAndDogThenLoadTheLevel()
	{
		Play.Load("SelectionScene", "Challenges");
		// A click at (640, 700) before any theme button is tapped must not pick a theme.
		Play.Type("wait 1\nclick 640 700");
		Assert.Null(StaticVariables.sv_selectedTheme);
		Play.Type("tap CityBtn\nwait 2");
		Assert.True(Play.Find("Level1Btn").activeInHierarchy);
		// With fresh prefs only level 1 is open, so the lock on level 2 is shown.
		Assert.True(Play.Find("Lock2").activeSelf);
		Play.Type("swipe 30\nwait 1");
		Assert.True(Play.Find("LevelScroll").transform.position.y > 0.3f);
		Play.Type("tap Level2Btn\nwait 3");
		// Tapping the locked level 2 does not bring up the dogs, so Dog1 has not played its idle
		// clip.
		Assert.False(Play.Find("Dog1").GetComponent<Animation>().lastPlayed == "anim_Idle");
		Play.Type("tap Level1Btn\nwait 4\ntap DogPrevBtn\nwait 0.1");
		LevelSelection selection = Play.Get<LevelSelection>("MainCamera");
		Assert.Equal(1, selection.mi_dogNumber);
		// The second tap, only 0.3 seconds after the first, is not counted, so the two taps move
		// the selection only to dog 2.
		Play.Type("tap DogNextBtn\nwait 0.3\ntap DogNextBtn\nwait 2");
		Assert.Equal(2, selection.mi_dogNumber);
		Assert.Equal("anim_Idle", Play.Get<Animation>("Dog2").lastPlayed);
		// Tapping Dog2 does not leave the scene. As the dog-level test shows, no dog besides dog 1
		// is open below dog level 5.
		Play.Type("tap Dog2");
		Assert.Equal("SelectionScene", Application.loadedLevelName);
		Play.Type("tap DogPrevBtn\nwait 2");
		Assert.Equal(1, selection.mi_dogNumber);
		// Four taps two seconds apart move from dog 1 to dog 5, and the next arrow turns off at
		// the last dog.
		for (int dog = 2; dog <= 5; dog++)
		{
			Play.Type("tap DogNextBtn\nwait 2");
		}
		Assert.Equal(5, selection.mi_dogNumber);
		Assert.False(Play.Get<GUITexture>("DogNextBtn").enabled);
		Play.Type("send MainCamera GoBackToLevelSelection\nwait 2.5");
		Assert.True(Play.Find("LevelScroll").activeSelf);
		// Back at dog 1, the next arrow works again.
		Play.Type("tap VillageBtn\nwait 2\ntap Level1Btn\nwait 4");
		Assert.True(Play.Get<GUITexture>("DogNextBtn").enabled);
		Play.Type("tap Dog1");
		Assert.Equal("Dog1", StaticVariables.sv_selectedDog);
		Assert.Equal("Village_Level1", StaticVariables.sv_LoadScene);
		Assert.Equal("LoadScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(4, 0)]
	[InlineData(5, 1)]
	[InlineData(7, 2)]
	[InlineData(10, 3)]
	[InlineData(12, 4)]
	public void DogLevelOpensDogsAtFiveSevenTenAndTwelve(int dogLevel, int open)
	{
		Play.Reset("FreeRoam");
		PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, dogLevel);
		Engine.Load("SelectionScene");
		Play.Type("wait 0.1");
		for (int dog = 2; dog <= 5; dog++)
		{
			// Dog n is open when n - 1 is at most the number opened. For example, at dog level 7
			// two dogs are opened, so dogs 2 and 3 have their mb_dog fields set and dogs 4 and 5
			// show their locked boards.
			Assert.Equal(dog - 1 > open, Play.Find("Dog" + dog + "Board").activeSelf);
			Assert.Equal(dog - 1 <= open, (bool)Play.Field(Play.Get<LevelSelection>("MainCamera"), "mb_dog" + dog));
		}
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(6)]
	[InlineData(10)]
	public void LevelsOpenUpToTheUnlockedCount(int unlocked)
	{
		Play.Reset("Challenges");
		PlayerPrefs.SetInt(GameDataSave.pref_sVillageUnlocked, unlocked);
		Engine.Load("SelectionScene");
		Play.Type("wait 0.1\ntap VillageBtn");
		for (int level = 2; level <= 10; level++)
		{
			// Levels above the unlocked count show a lock. For example, with 6 unlocked, Lock7 to
			// Lock10 are shown; tapping Level7Btn logs no selection and tapping Level6Btn does.
			// With all 10 unlocked there is no locked level to try.
			Assert.Equal(level > unlocked, Play.Find("Lock" + level).activeSelf);
		}
		if (unlocked < 10)
		{
			Play.Type("tap Level" + (unlocked + 1) + "Btn\nwait 3");
			Assert.DoesNotContain("vill selected and if succ", Play.Log());
		}
		Play.Type("tap Level" + unlocked + "Btn\nwait 3");
		Assert.Contains("vill selected and if succ", Play.Log());
	}
}
