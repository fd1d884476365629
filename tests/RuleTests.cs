/*
 * Loads a scene through Play, drives it with typed commands or direct calls, then checks fields,
 * GUI text, saved prefs and the log. Dog and Level read the current singletons on each use, so
 * they follow whatever scene was loaded last. Challenge starts a level as a returning player and
 * empties the log, so later log checks see only what the test itself caused. Each test starts from
 * Play's full reset, so no test depends on another.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: stats and their clamps, running, level-ups, missions, stars, the
/// level number, enemy hits and the objective counts.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Not cached, because each Load replaces the scene and its instance.
	/// </summary>
	static CharacterControllerScript Dog
	{
		get { return CharacterControllerScript.Instance; }
	}

	static GameLevelManager Level
	{
		get { return GameLevelManager.s_gameLevelManager; }
	}

	static void FreeRoam()
	{
		Play.Load("FreeRoam", "FreeRoam");
		// A tenth of a second of play lets the scene finish starting before the test reads or sets
		// state.
		Play.Type("wait 0.1");
	}

	/// <summary>
	/// A level played before (no help), past its objective, in play.
	/// </summary>
	static void Challenge(string theme, int number)
	{
		Play.Load(theme + "_Level" + number, "Challenges", theme, "Level" + number);
		// Set after the load, so the level runs with no help.
		StaticVariables.sv_gamePlayed = true;
		Play.Type("wait 5");
		// A time scale of 1 shows the level is in play and not paused.
		Assert.Equal(1, Time.timeScale);
		// Emptying the log drops the level's start-up lines.
		Play.Log();
	}

	static int Count(string log, string line)
	{
		// The line is escaped so that it is matched as plain text.
		return Regex.Matches(log, Regex.Escape(line)).Count;
	}

	[Fact]
	public void DrinkingAddsAQuarterOfTheMaximumAndNeverPassesIt()
	{
		FreeRoam();
		Dog.mf_ThirstyAvaliable = 5;
		Play.Type("send Dog InputButtonAnimation Drink\nwait 0.1");
		// The maximum is 10, so a quarter is 2.5: 5 becomes 7.5.
		Assert.Equal(7.5f, Dog.mf_ThirstyAvaliable, 2);
		Play.Type("wait 1.5");
		// 9 plus 2.5 would be 11, so it is clamped to 10.
		Dog.mf_ThirstyAvaliable = 9;
		Play.Type("send Dog InputButtonAnimation Drink\nwait 0.1");
		Assert.Equal(10f, Dog.mf_ThirstyAvaliable, 2);
	}

	[Fact]
	public void StandingStillRecoversEnergyUpToTheMaximumOnly()
	{
		FreeRoam();
		Dog.mf_EnergyAvaliable = 9.9f;
		Play.Type("wait 1");
		// 9.9 after a second would pass 10 unclamped.
		Assert.Equal(10f, Dog.mf_EnergyAvaliable);
	}

	[Fact]
	public void HungerAtZeroCostsATenthOfHealthEachFrame()
	{
		FreeRoam();
		Dog.mf_HungryAvaliable = 0;
		Play.Type("wait 1");
		Assert.Equal(0f, Dog.mf_HungryAvaliable);
		// At 60 frames in one second, each costing 0.1, health goes from 10 to 4.
		Assert.Equal(10 - 60 * 0.1f, Dog.mf_HealthAvaliable, 1);
	}

	[Theory]
	[InlineData("FreeRoam")]
	[InlineData("Challenges")]
	public void OnlyFreeRoamWearsDownHungerThirstAndEnergy(string mode)
	{
		if (mode == "FreeRoam")
		{
			FreeRoam();
		}
		else
		{
			Challenge("City", 1);
		}
		// Three seconds of running with the key held is enough to wear down any stat that can be
		// worn.
		Play.Type("send Dog InputButtonAnimation Run\nkey UpArrow\nwait 3\nkeyup UpArrow");
		Assert.True(Dog.mb_IsRuningEnable);
		bool worn = mode == "FreeRoam";
		Assert.Equal(worn, Dog.mf_HungryAvaliable < 10);
		Assert.Equal(worn, Dog.mf_ThirstyAvaliable < 10);
		Assert.Equal(worn, Dog.mf_EnergyAvaliable < 10);
	}

	[Fact]
	public void RunningIsRefusedUnderATenthOfEnergyButAlwaysSwitchesOff()
	{
		FreeRoam();
		Dog.mf_EnergyAvaliable = 0.09f;
		// 0.09 is under the 0.1 threshold, so running is refused.
		Play.Type("send Dog InputButtonAnimation Run");
		Assert.False(Dog.mb_IsRuningEnable);
		// Exactly 0.1 is allowed, so the threshold is inclusive.
		Dog.mf_EnergyAvaliable = 0.1f;
		Play.Type("send Dog InputButtonAnimation Run");
		Assert.True(Dog.mb_IsRuningEnable);
		// With running on, a Run press turns it off even at zero energy.
		Dog.mf_EnergyAvaliable = 0;
		Play.Type("send Dog InputButtonAnimation Run");
		Assert.False(Dog.mb_IsRuningEnable);
	}

	[Theory]
	[InlineData(80, "Pissed", 130, 200, 2)]
	[InlineData(0, "Ate", 100, 100, 1)]
	public void LevelUpNeedsMoreThanTheTargetCarriesTheRestAndDoublesIt(int had, string action, int now, int target, int dogLevel)
	{
		// Reset comes first because it clears prefs; the saved value is then set before the scene
		// loads, so the scene reads it on start.
		Play.Reset("FreeRoam");
		PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelValue, had);
		Engine.Load("FreeRoam");
		Play.Type("wait 0.1");
		// By the first row Pissed is worth 150: 80 + 150 is 230, past the target of 100, so 100 is
		// taken, 130 is carried and the target doubles to 200. In the second row Ate reaches
		// exactly 100, which is not more than the target, so the level stays 1.
		GamePlayManager.Instance.IncreaseLevelUpValue(action);
		Assert.Equal(now, GamePlayManager.Instance.mi_LevelUpValue);
		Assert.Equal(now + "/" + target, Play.Get<GUIText>("LevelUpScore").text);
		Assert.Equal(dogLevel, Dog.mi_CharacterLevel);
		Assert.Equal(dogLevel.ToString(), Play.Get<GUIText>("LevelText").text);
		Assert.Equal(dogLevel, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel));
		Assert.Equal(target, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelUpTargetValue));
		Assert.Equal(now, PlayerPrefs.GetInt(GameDataSave.pref_sCurrentLevelValue));
	}

	[Fact]
	public void MissionCompletesOnlyWhenEveryTargetIsMet()
	{
		Challenge("City", 2);
		Level.InGameManager("Pissed");
		Play.Type("wait 3");
		// One Pissed alone does not meet every target of this level.
		Assert.DoesNotContain("LEVEL_COMPLETE", Play.Log());
		Assert.False(StaticVariables.sv_levelComplete);
		// More actions, and a pause before it comes: the win still comes, once.
		Level.InGameManager("Shat");
		Level.InGameManager("Shat");
		// The pause and resume come before the win shows, and the win must still come once.
		Play.Type("send GameLevelManager Pause\nwait 2\nsend GameLevelManager Resume\nwait 3");
		Assert.Equal(1, Count(Play.Log(), "LEVEL_COMPLETE"));
		Assert.True(StaticVariables.sv_levelComplete);
		Level.InGameManager("Pissed");
		Play.Type("wait 3");
		// A further action after completion must not bring a second win.
		Assert.DoesNotContain("LEVEL_COMPLETE", Play.Log());
		// Completing the second City level saves 3 as the unlocked City level.
		Assert.Equal(3, PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked));
	}

	[Fact]
	public void AnUnknownActionChangesNoCountAndCompletesNothing()
	{
		Challenge("City", 1);
		Level.InGameManager("Barked");
		Play.Type("wait 3");
		// Barked is not a known action, so every count stays at zero.
		Assert.Equal(0, Level.mi_curPiss + Level.mi_curShit + Level.mi_curDogAtk + Level.mi_curHumanAtk + Level.mi_curCatAtk);
		Assert.DoesNotContain("LEVEL_COMPLETE", Play.Log());
	}

	[Theory]
	[InlineData(15, "No Star", "Stars0")]
	[InlineData(20, "one star", "Stars1")]
	[InlineData(30, "two Star", "Stars2")]
	[InlineData(31, "three star", "Stars3")]
	public void StarsRateTheTimeLeftAgainstAQuarterAThirdAndHalfTheLimit(float left, string line, string panel)
	{
		Challenge("City", 1);
		// With a limit of 60, a quarter is 15, a third 20 and half 30. Each limit gives no more
		// than the lower rating: 15 gives no star, 20 gives one, 30 gives two and 31 gives three.
		Assert.Equal(60, Level.mf_timeLimit);
		Level.mi_timer = left;
		Level.LevelComplete();
		Play.Type("wait 2");
		string log = Play.Log();
		foreach (string stars in new[] { "Stars0", "Stars1", "Stars2", "Stars3" })
		{
			// The panel shown is the one moved below a height of 1.
			Assert.Equal(stars == panel, Play.Find(stars).transform.position.y < 1);
		}
		Assert.Contains(line, log);
	}

	[Theory]
	[InlineData("City", 10)]
	[InlineData("Village", 7)]
	public void LevelNumberComesFromTheSceneName(string theme, int number)
	{
		Play.Load(theme + "_Level" + number, "Challenges", theme, "Level" + number);
		Play.Type("wait 0.1");
		// The number is read from the scene name, so City_Level10 gives 10 and 11 as the next
		// level.
		Assert.Equal(number, StaticVariables.sv_currentLevel);
		Assert.Equal(number + 1, StaticVariables.sv_nextLevel);
	}

	[Fact]
	public void AnEnemyFallsToAsManyPawHitsAsItsHealthAndIsReportedOnce()
	{
		Challenge("City", 3);
		EnemyAnimals enemy = Play.Get<EnemyAnimals>("EnemyDog1");
		Assert.Equal(2, enemy.mf_animalHealth);
		// Let it come; then each Attack is one paw hit.
		Play.Find("Dog").transform.position = new Vector3(18, 0, 8);
		Play.Type("wait 3");
		int presses = 0;
		// Capped at ten presses, so a missing defeat fails the count check and does not loop
		// forever.
		for (int i = 0; i < 10 && !enemy.mb_defeat; i++)
		{
			// The 1.6-second wait lets one Attack finish, so each press must log exactly one hit.
			Play.Type("send Dog InputButtonAnimation Attack\nwait 1.6");
			Assert.Equal(1, Count(Play.Log(), "Player hurt me"));
			presses++;
		}
		Assert.Equal(2, presses);
		Play.Type("wait 2");
		// One defeat is counted once, even after the extra wait.
		Assert.Equal(1, Level.mi_curDogAtk);
	}

	[Theory]
	[InlineData(-1)]
	[InlineData(1)]
	public void AnEnemyBlockedAheadAndOnOneSideTurnsToTheFreeSide(int side)
	{
		FreeRoam();
		// In a corner of the fence, facing it, the player on the open side.
		GameObject cat = Play.Find("Cat1");
		// The cat sits in a far corner facing +z toward the fence, with the dog nearer the middle
		// on the free side.
		cat.transform.position = new Vector3(38.5f * side, 0, 38.5f);
		cat.transform.rotation = Quaternion.identity;
		Play.Find("Dog").transform.position = new Vector3(30 * side, 0, 36);
		Play.Type("wait 0.05");
		float yaw = cat.transform.eulerAngles.y;
		// With side 1 the free side is -x, so the cat turns left past 270; with side -1 it turns
		// right, between 0 and 90.
		Assert.True(side > 0 ? yaw > 270 : yaw > 0 && yaw < 90, "yaw " + yaw);
	}

	[Fact]
	public void InALevelTheFoodButtonFollowsHungerAndDrinkingAtFullThirstEnds()
	{
		Challenge("City", 1);
		Dog.mf_HungryAvaliable = 5;
		Play.Find("Dog").transform.position = Play.Find("Food").transform.position;
		Play.Type("wait 0.1");
		// Standing on the food at hunger 5 enables the eat button.
		Assert.True(Play.Get<GUITexture>("Btn_Eating").enabled);
		Play.Type("send Dog InputButtonAnimation Drink\nwait 1.2\nkey UpArrow\nwait 0.5\nkeyup UpArrow");
		// Thirst is still full in a level, so the drink ends and the up arrow moves the dog again.
		Assert.True(Play.Find("Dog").transform.position.z > 0.1f);
	}

	[Fact]
	public void AnObjectiveWithoutADashShowsAsOneLine()
	{
		Challenge("City", 1);
		Play.Get<LevelTextandtarget>("Task")._levelDescriptionText = "Piss at 1 spot";
		Play.Type("send GameLevelManager Pause\nwait 2");
		// A text without a dash is kept whole, with only a newline added.
		Assert.Equal("Piss at 1 spot\n", Play.Get<GUIText>("TaskText").text);
	}

	[Theory]
	[InlineData("Pissed Pissed Pissed Shat Shat Shat HumanFrightened HumanFrightened", 0, 0, 1, 0)]
	[InlineData("DogDefeated DogDefeated", 2, 2, 0, 1)]
	public void ObjectiveCountsAreTargetMinusDoneNeverBelowZero(string actions, int poop, int piss, int dogs, int humans)
	{
		Challenge("Village", 8);
		foreach (string action in actions.Split(' '))
		{
			Level.InGameManager(action);
		}
		Play.Type("send GameLevelManager Pause\nwait 2");
		Assert.True(Play.Find("Task").activeSelf);
		// In the first row, 3 shats against 2 leave 0, and 2 humans against 1 leave 0; the dog
		// target of 1 is still open. In the second row, 2 defeats against 1 show 0, not -1.
		Assert.Equal("Mess up the village, Poop at " + poop + " spots, \n Piss at " + piss + " more, beat " + dogs
			+ " dog, \n frighten " + humans + " human\n", Play.Get<GUIText>("TaskText").text);
	}
}
