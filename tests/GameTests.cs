/*
 * Plays the game's scenes through Play and Engine and checks what happens: each test loads a
 * scene, places the dog, runs a typed script of key presses, touches, sent messages and waits,
 * then asserts on positions, the last animation played, the dog's stats, GUI elements, saved
 * PlayerPrefs and the log. Most tests begin with FreeRoam, which loads the FreeRoam scene with
 * Dog1 selected and lets it run for 0.2 seconds. Dog reads the controller's static Instance, so it
 * always means the dog of the scene loaded last. Tests that need prefs or screen settings in place
 * before a scene starts set them between Play.Reset and Engine.Load instead of calling Play.Load.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
	static CharacterControllerScript Dog
	{
		get { return CharacterControllerScript.Instance; }
	}

	static void FreeRoam()
	{
		Play.Load("FreeRoam", "FreeRoam");
		StaticVariables.sv_selectedDog = "Dog1";
		Play.Type("wait 0.2");
	}

	static void Place(string name, Vector3 position)
	{
		Play.Find(name).transform.position = position;
	}

	[Fact]
	public void DogWalksTurnsRunsUntilTiredJumpsAndRests()
	{
		FreeRoam();
		// Starting from z -35, one second of walking has to carry the dog more than one unit
		// forward.
		Place("Dog", new Vector3(0, 0, -35));
		Play.Type("key UpArrow\nwait 1\nkeyup UpArrow");
		Assert.True(Play.Find("Dog").transform.position.z > -34);
		Assert.Equal("WalkFront", Dog.m_Animation.lastPlayed);
		Play.Type("key RightArrow\nwait 0.5\nkeyup RightArrow");
		// Holding right for half a second must turn the dog to between 25 and 35 degrees, which is
		// a turn rate of about 60 degrees a second.
		Assert.InRange(Play.Find("Dog").transform.eulerAngles.y, 25, 35);
		Play.Type("key LeftArrow\nwait 0.5\nkeyup LeftArrow");

		// Running for one second brings energy below 8; three more seconds use up the rest, so
		// running is switched off and the held key falls back to walking.
		Play.Type("send Dog InputButtonAnimation Run\nkey UpArrow\nwait 1");
		Assert.Equal("Run", Dog.m_Animation.lastPlayed);
		Assert.True(Dog.mf_EnergyAvaliable < 8);
		Play.Type("wait 3");
		Assert.False(Dog.mb_IsRuningEnable);
		Assert.Equal("WalkFront", Dog.m_Animation.lastPlayed);
		Play.Type("keyup UpArrow\nsend Dog InputButtonAnimation Jump\nwait 0.3");
		// The jump must be more than 0.5 high after 0.3 seconds and back on the ground within 1.5
		// more seconds.
		Assert.True(Play.Find("Dog").transform.position.y > 0.5f);
		Play.Type("wait 1.5");
		Assert.InRange(Play.Find("Dog").transform.position.y, -0.01f, 0.01f);

		// After about 3.2 seconds with no input the dog lies down to rest, and pressing up makes
		// it play GetUp.
		Play.Type("wait 3.2");
		Assert.True(Dog.b_resting);
		Assert.Equal("Rest", Dog.m_Animation.lastPlayed);
		Play.Type("key UpArrow\nwait 0.2");
		Assert.Equal("GetUp", Dog.m_Animation.lastPlayed);
		Play.Type("keyup UpArrow");

		// Hunger and thirst have both drained below 10 while health has not. Health 10 fills the
		// bar to 200 pixels, or 20 pixels a point, so a hunger bar of 190 to just under 200 means
		// hunger between 9.5 and 10, and the text still shows 9.
		Assert.True(Dog.mf_HungryAvaliable < 10 && Dog.mf_ThirstyAvaliable < 10);
		Assert.Equal("9", Play.Get<GUIText>("HungryText").text);
		Assert.Equal("10", Play.Get<GUIText>("HealthText").text);
		Assert.Equal(200, Play.Get<GUITexture>("HealthBar2").pixelInset.width);
		Assert.InRange(Play.Get<GUITexture>("HungerBar2").pixelInset.width, 190, 199.99f);

		// Placed at z 37, two seconds of walking would carry the dog well past z 39 at the speed
		// seen above, so reaching only 38.8 (checked to two decimal places) means its forward
		// movement is stopped at that point.
		Place("Dog", new Vector3(0, 0, 37));
		Play.Type("key UpArrow\nwait 2\nkeyup UpArrow");
		Assert.Equal(38.8f, Play.Find("Dog").transform.position.z, 2);
	}

	[Fact]
	public void ActionButtonsPlayTheirClipsAndSounds()
	{
		FreeRoam();
		// Each action gets 1 to 1.5 seconds to finish before the next one is sent, and each check
		// follows 0.2 seconds after its action starts.
		Play.Type("send Dog InputButtonAnimation Howl\nwait 0.2");
		Assert.Equal("Howl", Dog.m_Animation.lastPlayed);
		Play.Type("wait 1\nsend Dog InputButtonAnimation Bark\nwait 0.2");
		Assert.Equal("Bark", Dog.m_Animation.lastPlayed);
		Assert.True(Play.Get<AudioSource>("BarkSound").isPlaying);
		Play.Type("wait 1.5\nsend Dog InputButtonAnimation Attack\nwait 0.2");
		Assert.Equal("Attack", Dog.m_Animation.lastPlayed);
		Play.Type("wait 1.5\nsend Dog InputButtonAnimation Smell\nwait 0.2");
		// Smelling stays switched on after the button: the button turns green, and walking
		// afterwards plays Smell instead of a walk clip.
		Assert.True(Dog.b_canSmell);
		Assert.Equal(Color.green, Play.Get<GUITexture>("Btn_Smelling").color);
		Play.Type("key UpArrow\nwait 0.3\nkeyup UpArrow");
		Assert.Equal("Smell", Dog.m_Animation.lastPlayed);
	}

	[Fact]
	public void DogEatsByHoldingTheButtonOnFoodAndDrinksInWater()
	{
		FreeRoam();
		// Hunger starts at 5, and (6, 0, 0) is a spot where the eat button turns on within 0.1
		// seconds.
		Dog.mf_HungryAvaliable = 5;
		Place("Dog", new Vector3(6, 0, 0));
		Play.Type("wait 0.1");
		Assert.True(Play.Get<GUITexture>("Btn_Eating").enabled);
		// The hold ends in eating while an attack plays; the attack still ends.
		Play.Type("send Dog InputButtonAnimation Attack\ntouch Btn_Eating 1.5");
		Assert.Contains("Enable Eating", Play.Log());
		// Holding the button for 1.5 seconds raises hunger from 5 to between 7.4 and 7.5.
		Assert.InRange(Dog.mf_HungryAvaliable, 7.4f, 7.5f);
		Play.Type("wait 0.6");
		Assert.Contains("Disable Attack", Play.Log());
		// The Eat button then fills hunger to nearly 10, and walking afterwards still moves the
		// dog forward, so eating does not keep it in place.
		Play.Type("send Dog InputButtonAnimation Eat\nwait 1.2\nkey UpArrow\nwait 0.5\nkeyup UpArrow");
		Assert.InRange(Dog.mf_HungryAvaliable, 9.9f, 10);
		Assert.True(Play.Find("Dog").transform.position.z > 0.1f);

		// At (0, 0, 6) the drink button turns on. Drinking fills thirst to 10, and hunger, reset
		// to 5, may drop by at most 0.1 during the 0.2 seconds.
		Place("Dog", new Vector3(0, 0, 6));
		Play.Type("wait 1.2");
		Assert.True(Play.Get<GUITexture>("Btn_Drink").enabled);
		Dog.mf_HungryAvaliable = 5;
		Play.Type("send Dog InputButtonAnimation Drink\nwait 0.2");
		Assert.Equal("Drink", Dog.m_Animation.lastPlayed);
		Assert.InRange(Dog.mf_ThirstyAvaliable, 9.99f, 10);
		Assert.InRange(Dog.mf_HungryAvaliable, 4.9f, 5);
	}

	[Fact]
	public void PissAndShitOnTheirSpotsMoveTheSpotAndLevelTheDogUp()
	{
		FreeRoam();
		// The dog is put exactly on the spot. Pissing there moves the spot away from (-6, 0, 0),
		// adds 50 of the 200 points shown and saves dog level 2.
		Place("Dog", Play.Find("PissSpot").transform.position);
		Play.Type("wait 0.1\nsend Dog InputButtonAnimation Piss\nwait 0.1");
		Assert.Contains("Just Pissed", Play.Log());
		Assert.NotEqual(new Vector3(-6, 0, 0), Play.Find("PissSpot").transform.position);
		Assert.Equal("50/200", Play.Get<GUIText>("LevelUpScore").text);
		Assert.Equal(2, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel));

		// The 2.5 seconds let the piss action finish before the dog moves to the shit spot.
		Play.Type("wait 2.5");
		Place("Dog", Play.Find("ShitSpot").transform.position);
		Play.Type("wait 0.1\nsend Dog InputButtonAnimation Shit\nwait 2.1");
		Assert.Contains("Just Shat", Play.Log());
		// Unity names an instantiated copy after its source with "(Clone)" added, so this finds
		// the spawned poop.
		Assert.NotNull(GameObject.Find("Poop(Clone)"));
		Assert.Equal(3, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel));
		Assert.Equal("3", Play.Get<GUIText>("LevelText").text);
	}

	[Fact]
	public void EnemyWakesChasesBitesIsBeatenFleesAndComesBack()
	{
		FreeRoam();
		Place("Dog", new Vector3(18, 0, 8));
		// Polls in 0.1 second steps and collects the log until the first bite is logged, giving up
		// once Time.time reaches 5.
		string log = "";
		while (!log.Contains("Player Getting hurt") && Time.time < 5)
		{
			Play.Type("wait 0.1");
			log += Play.Log();
		}
		Assert.True(Play.Get<GUITexture>("AttackEffect").color.a > 0);
		Play.Type("wait 0.8");
		// 0.8 seconds after the first bite, health must be between 9.75 and 9.85.
		Assert.InRange(Dog.mf_HealthAvaliable, 9.75f, 9.85f);
		// Walked into, it stops the dog, and it bites on.
		Play.Type("key UpArrow\nwait 1\nkeyup UpArrow\nwait 1");
		EnemyAnimals enemy = Play.Get<EnemyAnimals>("EnemyDog1");
		// Walking into the enemy for one second leaves the dog 1.5 units short of it on z, to two
		// decimal places, while health keeps dropping.
		Assert.Equal(enemy.transform.position.z - 1.5f, Play.Find("Dog").transform.position.z, 2);
		Assert.True(Dog.mf_HealthAvaliable < 9.65f);
		// Three attacks, 1.6 seconds apart, have to defeat the enemy.
		for (int i = 0; i < 3; i++)
		{
			Play.Type("send Dog InputButtonAnimation Attack\nwait 1.6");
		}
		Assert.Contains("DogDefeated", Play.Log());
		Assert.True(enemy.mb_defeat);
		// Waits for the defeat flag to clear, up to Time.time 30; by then the enemy must be within
		// one unit of (18, 0, 18) with its health back at full.
		while (enemy.mb_defeat && Time.time < 30)
		{
			Play.Type("wait 0.1");
		}
		Assert.True(Vector3.Distance(new Vector3(18, 0, 18), enemy.transform.position) < 1);
		Assert.Equal(enemy.mf_animalHealth, enemy.mf_HealthAvaliable);
	}

	[Fact]
	public void PawFrightensAHumanWhoScreamsFleesIsCountedAndReset()
	{
		FreeRoam();
		Vector3 walker = Play.Find("Human2").transform.position;
		Place("Dog", new Vector3(8, 0, -11));
		Play.Type("key UpArrow\nwait 1\nkeyup UpArrow\nwait 1");
		// The dog stops at z -9.2, which is 1.2 units short of Human1 at z -8, the position that
		// Human1 returns to at the end.
		Assert.Equal(-9.2f, Play.Find("Dog").transform.position.z, 2);
		Assert.False(Play.Get<HumanBeingAI>("Human1").mb_attacked);
		Play.Type("send Dog InputButtonAnimation Attack\nwait 0.3");
		Assert.True(Play.Get<HumanBeingAI>("Human1").mb_attacked);
		Assert.True(Play.Get<AudioSource>("MaleScream").isPlaying);
		// Frightening the human raises the score to 250 of 200, so the displayed score can go past
		// its target.
		Assert.Equal("250/200", Play.Get<GUIText>("LevelUpScore").text);
		// Human2 is walking on its own, so its position changes no matter what the dog does.
		Assert.NotEqual(walker, Play.Find("Human2").transform.position);
		// Fifteen seconds later Human1 is no longer marked as attacked and is back at (8, 0, -8).
		Play.Type("wait 15");
		Assert.False(Play.Get<HumanBeingAI>("Human1").mb_attacked);
		Assert.Equal(new Vector3(8, 0, -8), Play.Find("Human1").transform.position);
	}

	[Fact]
	public void DeathReloadsFreeRoamAndFailsALevel()
	{
		FreeRoam();
		Place("Dog", new Vector3(18, 0, 8));
		// Starting at 0.25 health near the enemy at (18, 0, 8), the dog must die after exactly
		// three bites within 4 seconds. In FreeRoam, dying reloads the scene with health back at
		// 10 and sv_playerDead cleared.
		Dog.mf_HealthAvaliable = 0.25f;
		Play.Type("wait 4");
		string log = Play.Log();
		Assert.Equal(3, Regex.Matches(log, "Player Getting hurt").Count);
		Assert.Contains("Dead", log);
		Assert.Equal(10, Dog.mf_HealthAvaliable);
		Assert.False(StaticVariables.sv_playerDead);

		Play.Load("City_Level1", "Challenges", "City", "Level1");
		// Without this flag the level opens with the help pop-up and time stopped, as the help
		// test below shows.
		StaticVariables.sv_gamePlayed = true;
		Play.Type("wait 5");
		Place("Dog", new Vector3(18, 0, 8));
		Dog.mf_HealthAvaliable = 0.25f;
		Play.Type("wait 5.5");
		Assert.Contains("LEVEL_FAIL", Play.Log());
		// In a challenge level, death shows LevelFailed by moving it to (0.5, 0.6, 0).
		Assert.Equal(new Vector3(0.5f, 0.6f, 0), Play.Find("LevelFailed").transform.position);
	}

	[Fact]
	public void PauseStopsTimeAndResumeBringsPlayBack()
	{
		FreeRoam();
		// The waits go on while time is paused, so Play's waits cannot depend on Time.timeScale.
		Play.Type("send FreeRoamManager Pause\nwait 2.1");
		Assert.False(Play.Find("PlayArea").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Play.Type("send FreeRoamManager Resume\nwait 1.1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Find("PlayArea").activeSelf);

		Play.Load("City_Level1", "Challenges", "City", "Level1");
		StaticVariables.sv_gamePlayed = true;
		Play.Type("wait 5\nsend GameLevelManager Pause\nwait 1.6");
		Assert.True(Play.Find("Task").activeSelf);
		// The level timer text must not change during two seconds of pause and must change once
		// play resumes.
		string timer = Play.Get<GUIText>("Timer").text;
		Play.Type("wait 2");
		Assert.Equal(timer, Play.Get<GUIText>("Timer").text);
		Play.Type("send GameLevelManager Resume\nwait 1.1");
		Assert.False(Play.Find("Task").activeSelf);
		Assert.NotEqual(timer, Play.Get<GUIText>("Timer").text);
	}

	[Fact]
	public void LevelShowsHelpAndObjectiveThenAWinGivesStarsAndTheNextLevel()
	{
		Play.Load("City_Level1", "Challenges", "City", "Level1");
		Play.Type("wait 3");
		// On a first play the help pop-up appears with time stopped. The task text follows, and
		// time starts again after about 13 seconds.
		Assert.True(Play.Find("HelpPop").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Play.Type("wait 4");
		Assert.Contains("piss at 1 spot", Play.Get<GUIText>("TaskText").text);
		Play.Type("wait 6");
		Assert.Equal(1, Time.timeScale);
		// The timer reads between 0:50 and 0:59 shortly after time resumes, so it counts down from
		// about one minute.
		Assert.Matches("0:5[0-9]", Play.Get<GUIText>("Timer").text);

		// A turns the dog as the left arrow does; it fails nothing.
		Play.Type("key A\nwait 1.5\nkeyup A\nkey UpArrow\nwait 2\nkeyup UpArrow");
		// Pissing at the level's spot wins it: three stars, an ad, Stars3 moved on screen to (0.5,
		// 0.6, 0) and City level 2 unlocked.
		Play.Type("send Dog InputButtonAnimation Piss\nwait 3.5");
		string log = Play.Log();
		Assert.DoesNotContain("LEVEL_FAIL", log);
		Assert.Contains("three star", log);
		Assert.Contains("Advertisement.Show", log);
		Assert.Equal(new Vector3(0.5f, 0.6f, 0), Play.Find("Stars3").transform.position);
		Assert.Equal(2, PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked));
	}

	[Fact]
	public void LevelFailsWhenTimeRunsOutAndOwnedNoAdsShowsNoAd()
	{
		Play.Reset("Challenges", "Village", "Level1");
		// NoAdsBuy is saved before the scene loads. The 97 second wait lets the level timer run
		// out, and then no ad may be shown.
		PlayerPrefs.SetInt("NoAdsBuy", 1);
		StaticVariables.sv_gamePlayed = true;
		Engine.Load("Village_Level1");
		Play.Type("wait 97");
		Assert.Contains("LEVEL_FAIL", Play.Log());
		Assert.Equal(new Vector3(0.5f, 0.6f, 0), Play.Find("LevelFailed").transform.position);
		Assert.DoesNotContain("Advertisement.Show", Play.Log());
	}

	[Fact]
	public void RainPropsWaypointsChosenDogAndGuiScaling()
	{
		Play.Reset("FreeRoam");
		StaticVariables.sv_selectedDog = "Dog3";
		// The screen size is set before loading so the GUI sizes itself for 1920 by 1200; at that
		// size StatsFrame is 570 pixels wide.
		Engine.SetScreen(1920, 1200);
		Engine.Load("FreeRoam");
		// The rain starts after about 20 seconds, the sun dims below 0.15 five seconds later, and
		// the rain is over by 40 seconds.
		Play.Type("wait 20.1");
		Assert.True(Play.Find("RainDrops").activeSelf);
		Assert.True(Play.Get<AudioSource>("RainSound").isPlaying);
		Play.Type("wait 5");
		Assert.True(Play.Get<Light>("Sun").intensity < 0.15f);
		Play.Type("wait 15");
		Assert.False(Play.Find("RainDrops").activeSelf);

		Assert.NotEqual(0, Play.Find("Carousel").transform.eulerAngles.y);
		Assert.NotEqual(0, Play.Find("CartWheel").transform.eulerAngles.x);
		Assert.False(Play.Get<Renderer>("WalkEnd").enabled);
		Assert.True(Play.Find("DogModel3").activeSelf);
		Assert.False(Play.Find("DogModel5").activeSelf);
		Assert.Equal(570, Play.Get<GUITexture>("StatsFrame").pixelInset.width);
	}

	[Fact]
	public void LevelManagerFillsItsBarByTheExperienceGained()
	{
		FreeRoam();
		// The bar starts empty and fills to 100 pixels within 20 seconds. Two more gains, five
		// seconds apart, bring it to 300 in total, which is 100 pixels for each gain.
		Assert.True(Play.Get<GUITexture>("LevelBarFill").pixelInset.width < 2);
		Play.Type("wait 20");
		Assert.InRange(Play.Get<GUITexture>("LevelBarFill").pixelInset.width, 100, 100.2f);
		// A second gain while the bar still fills adds to what is left.
		LevelManager bar = Play.Get<LevelManager>("LevelBar");
		bar.mb_gainedExp = true;
		Play.Type("wait 5");
		bar.mb_gainedExp = true;
		Play.Type("wait 10");
		Assert.InRange(Play.Get<GUITexture>("LevelBarFill").pixelInset.width, 185, 195);
		Play.Type("wait 20");
		Assert.InRange(Play.Get<GUITexture>("LevelBarFill").pixelInset.width, 299.8f, 300.2f);
	}

	[Fact]
	public void RunnerMovesSidewaysAndJumps()
	{
		FreeRoam();
		// Runner input of 1 for two seconds moves the runner 7 to 8.5 units along x. A jump rises
		// above 1 within 0.3 seconds and lands again within one more second.
		Play.Type("runner 1\nwait 2\nrunner 0");
		Assert.InRange(Play.Find("Runner").transform.position.x, 7, 8.5f);
		Play.Type("runner 0 jump\nwait 0.3");
		Assert.True(Play.Find("Runner").transform.position.y > 1);
		Play.Type("wait 1");
		Assert.InRange(Play.Find("Runner").transform.position.y, -0.01f, 0.01f);
	}

	[Fact]
	public void VirtualButtonReadsPressedThenReleased()
	{
		FreeRoam();
		Rect rect = Play.Get<GUITexture>("Btn_Jump").GetScreenRect();
		// The mouse is pressed 5 pixels inside Btn_Jump's screen rectangle. One frame after the
		// press, the button reads as pressed and held; one frame after the release, it reads as
		// released and no longer held.
		Engine.MoveMouse(rect.x + 5, rect.y + 5);
		Engine.PressMouse(0);
		Engine.Frame();
		Assert.True(CrossPlatformInput.GetButtonDown("Jump"));
		Assert.True(CrossPlatformInput.GetButton("Jump"));
		Engine.ReleaseMouse(0);
		Engine.Frame();
		Assert.True(CrossPlatformInput.GetButtonUp("Jump"));
		Assert.False(CrossPlatformInput.GetButton("Jump"));
	}
}
