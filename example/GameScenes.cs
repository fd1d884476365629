// The game scenes: FreeRoam and the Challenges levels. Both hold the same park (ground, water, food,
// the piss and shit spots, props, rain), the dog with its camera, the HUD and the animals; Free Roam
// adds its pause, the experience bar, the runner and a virtual button, a level its targets, timer,
// help, objective and result panels.
//
// The dog starts at the origin facing +z. Water is 6 ahead, food 6 to the right, the piss spots
// 6-9 to the left, the shit spots 6-10 behind; enemy dogs wait about 25 away ahead right, cats
// ahead left, humans behind right.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] SoundTags =
	{
		"AttackSound", "BarkSound", "DrinkSound", "EatSound", "ShitSound", "PissSound", "DeathSound", "SmellSound",
		"AttackSoundEnemy", "FemaleScream", "MaleScream", "WinSound", "FailSound", "RainSound"
	};

	// The places of the piss and shit triggers: each starts at the last, and ShitPissDetection
	// moves it to one of the first four.
	static readonly Vector3[] PissPlaces =
	{
		new Vector3(-6, 0, -4), new Vector3(-9, 0, -2), new Vector3(-6, 0, 3), new Vector3(-9, 0, 2), new Vector3(-6, 0, 0)
	};
	static readonly Vector3[] ShitPlaces =
	{
		new Vector3(-4, 0, -6), new Vector3(-2, 0, -9), new Vector3(-5, 0, -10), new Vector3(0, 0, -12), new Vector3(0, 0, -6)
	};

	// The enemies are more than 20 away from the start and the spots, so they come only when sought.
	static readonly Vector3[] DogPlaces = { new Vector3(18, 0, 18), new Vector3(24, 0, 12), new Vector3(12, 0, 24) };
	static readonly Vector3[] CatPlaces = { new Vector3(-20, 0, 20), new Vector3(-26, 0, 14), new Vector3(-12, 0, 26) };
	static readonly Vector3[] HumanPlaces = { new Vector3(8, 0, -8), new Vector3(12, 0, -8), new Vector3(8, 0, -12) };

	// The targets of each level as GameLevelManager holds them: piss spots, shit spots, dogs,
	// humans and cats to beat, then the time limit in seconds. They follow the objective texts of
	// LevelTextandtarget.
	static readonly int[,] CityLevels =
	{
		{ 1, 0, 0, 0, 0, 60 },
		{ 1, 1, 0, 0, 0, 90 },
		{ 0, 0, 1, 0, 1, 90 },
		{ 1, 0, 1, 1, 0, 120 },
		{ 1, 2, 0, 2, 0, 150 },
		{ 2, 0, 2, 0, 0, 150 },
		{ 2, 2, 0, 0, 0, 150 },
		{ 0, 0, 0, 3, 0, 150 },
		{ 0, 0, 2, 2, 0, 180 },
		{ 0, 0, 3, 0, 0, 180 }
	};
	static readonly int[,] VillageLevels =
	{
		{ 1, 1, 0, 0, 0, 90 },
		{ 2, 2, 0, 0, 0, 120 },
		{ 1, 0, 2, 0, 0, 120 },
		{ 1, 0, 0, 0, 2, 120 },
		{ 0, 0, 2, 2, 0, 150 },
		{ 1, 1, 0, 2, 0, 150 },
		{ 1, 1, 1, 1, 0, 180 },
		{ 2, 2, 1, 1, 0, 210 },
		{ 2, 2, 2, 2, 0, 240 },
		{ 3, 3, 3, 3, 0, 300 }
	};

	/// <summary>
	/// The objective text of a level that LevelTextandtarget writes none for; "-" breaks a line.
	/// </summary>
	static string OwnObjective(string scene)
	{
		switch (scene)
		{
			case "City_Level1":
				return "Welcome to the city! - Mark your first corner: - piss at 1 spot";
			case "City_Level2":
				return "The street is yours now - piss at 1 spot - and poop at 1 more";
			case "City_Level3":
				return "A street dog and a stray cat - rule this block. - Beat 1 dog and 1 cat";
			case "Village_Level4":
				return "The village cats laugh at you - beat 2 cats - and piss at 1 spot";
		}
		return "";
	}

	static void FreeRoam()
	{
		GameObject playArea;
		GamePlayManager manager = Game(out playArea);
		Enemy("EnemyDog1", DogPlaces[0], false);
		Enemy("Cat1", CatPlaces[0], true);
		Human("Human1", null, HumanPlaces[0], null);
		Human("Human2", "CityZen", new Vector3(16, 0, -4), GameObject.Find("WalkEnd").transform);

		FreeRoamManager roam = Build.Object("FreeRoamManager", Vector3.zero).AddComponent<FreeRoamManager>();
		roam.mgo_playArea = playArea;
		roam.s_pauseUI = SlidePanel("PauseUI", "PauseBg", "Btn_Resume");
		FreeRoamUI roamUI = Build.Object("FreeRoamUI", Vector3.zero).AddComponent<FreeRoamUI>();
		roamUI.mg_timer = manager.mg_timerDisplay[0];
		roamUI.mg_timerUI = manager.mg_timerDisplay[1];

		// The experience bar of LevelManager fills by its inspector values: 250 of 1000 gained.
		LevelManager levelBar = Build.Object("LevelBar", Vector3.zero).AddComponent<LevelManager>();
		levelBar._levelBarFrame = Build.Gui("LevelBarFrame", 0.3f, 0.02f, 400, 24);
		levelBar._levelBar = Build.Gui("LevelBarFill", 0.3f, 0.02f, 400, 24);
		levelBar._expGain = 250;
		levelBar.mb_gainedExp = true;

		// The runner of the endless-run mode, moved by the `runner` command, on its own track.
		Build.Box("RunnerTrack", "Ground", new Vector3(0, -0.5f, -80), new Vector3(200, 1, 4), false);
		GameObject runner = Build.Object("Runner", new Vector3(0, 0, -80));
		runner.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		runner.AddComponent<CharacterMovement>().speed = 4;

		// An on-screen button of CrossPlatformInput, pressed by a click on it.
		Build.Gui("Btn_Jump", 0.92f, 0.25f, 100, 100, playArea.transform).gameObject.AddComponent<Button>().buttonName = "Jump";
	}

	static void Level(string theme, int number)
	{
		int[,] levels = theme == "City" ? CityLevels : VillageLevels;
		int row = number - 1;
		GameObject playArea;
		GamePlayManager manager = Game(out playArea);
		for (int i = 0; i < Mathf.Max(1, levels[row, 2]); i++)
		{
			Enemy("EnemyDog" + (i + 1), DogPlaces[i], false);
		}
		for (int i = 0; i < Mathf.Max(1, levels[row, 3]); i++)
		{
			Human("Human" + (i + 1), i % 2 == 1 ? "CityZen" : null, HumanPlaces[i], null);
		}
		for (int i = 0; i < Mathf.Max(1, levels[row, 4]); i++)
		{
			Enemy("Cat" + (i + 1), CatPlaces[i], true);
		}
		Build.Object("GameConfigs", Vector3.zero).AddComponent<GameConfigs>();

		// Helpop shows the help on the first play, then the task panel with the objective, whose
		// Objective resumes play. Helpop starts before GameLevelManager, which marks the game
		// played, and both come before the objective text, which reads the targets when enabled.
		Helpop help = Build.Object("Help", Vector3.zero).AddComponent<Helpop>();
		GUITexture helpPop = Build.Gui("HelpPop", 0.5f, 0.5f, 800, 500);
		helpPop.color = new Color(0.5f, 0.5f, 0.5f, 0);
		helpPop.gameObject.AddComponent<GUISizeHandler>();
		help.mg_HelpPop = helpPop.gameObject;

		GameLevelManager level = Build.Object("GameLevelManager", Vector3.zero).AddComponent<GameLevelManager>();
		level.mi_pissLoc = levels[row, 0];
		level.mi_shitLoc = levels[row, 1];
		level.mi_dogAtk = levels[row, 2];
		level.mi_humanAtk = levels[row, 3];
		level.mi_catAtk = levels[row, 4];
		level.mi_timer = levels[row, 5];
		level.mgo_playArea = playArea;
		level.mgo_freeRoamUI = new GameObject[] { manager.mtext_levelDisp.transform.parent.gameObject };
		level.s_levelWinUI = SlidePanel("WinUI", "LevelComplete", "Btn_NextLevel");
		level.s_noStarUI = SlidePanel("NoStarUI", "Stars0");
		level.s_oneStarUI = SlidePanel("OneStarUI", "Stars1");
		level.s_twoStarUI = SlidePanel("TwoStarUI", "Stars2");
		level.s_threeStarUI = SlidePanel("ThreeStarUI", "Stars3");
		level.s_levelFailUI = SlidePanel("FailUI", "LevelFailed", "Btn_Retry");
		level.s_pauseUI = SlidePanel("PauseUI", "PauseBg", "Btn_Resume");

		// The task panel: the objective at the start and the tasks left while paused.
		GUITexture task = Build.Gui("Task", 0.5f, 0.5f, 700, 300, null, "Task");
		task.gameObject.AddComponent<Objective>()._readTime = 4;
		LevelTextandtarget text = task.gameObject.AddComponent<LevelTextandtarget>();
		text._levelDescription = Build.Text("TaskText", 0, 0.05f, "", task.transform);
		text._levelDescriptionText = OwnObjective(theme + "_Level" + number);
		help.mg_objective = task.gameObject;
	}

	/// <summary>
	/// What both game scenes hold: the sounds, the park, the HUD with GamePlayManager and the dog.
	/// </summary>
	static GamePlayManager Game(out GameObject playArea)
	{
		foreach (string tag in SoundTags)
		{
			Build.Sound(tag);
		}
		Park();
		GamePlayManager manager = Hud(out playArea);
		Dog();
		return manager;
	}

	static void Park()
	{
		Build.Box("Ground", "Ground", new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100), false);
		Build.Box("Pond", "Water", new Vector3(0, 0.5f, 6), new Vector3(4, 1, 4), true);
		Build.Box("Food", "Food", new Vector3(6, 0.5f, 0), new Vector3(2, 1, 2), true);
		Spots("PissLocArea", "PissSpot", "PissingTrig", PissPlaces);
		Spots("ShitLocArea", "ShitSpot", "ShittingTrig", ShitPlaces);
		// The fences stand inside the ground's edges, too high to jump.
		Build.Box("FenceNorth", "Wall", new Vector3(0, 1.5f, 40), new Vector3(81, 3, 1), false);
		Build.Box("FenceSouth", "Wall", new Vector3(0, 1.5f, -40), new Vector3(81, 3, 1), false);
		Build.Box("FenceEast", "Wall", new Vector3(40, 1.5f, 0), new Vector3(1, 3, 81), false);
		Build.Box("FenceWest", "Wall", new Vector3(-40, 1.5f, 0), new Vector3(1, 3, 81), false);
		Build.Box("DustBin", "DustBin", new Vector3(3, 0.5f, 3), new Vector3(0.8f, 1, 0.8f), false).AddComponent<Rigidbody>();

		Build.Object("Sun", new Vector3(0, 30, 0), null, "Light").AddComponent<Light>().intensity = 0.5f;
		GameObject rain = Build.Object("Rain", new Vector3(0, 20, 0));
		Build.Object("RainDrops", Vector3.zero, rain.transform);
		rain.AddComponent<RainInScene>().mf_rainTime = 20;

		Build.Object("Carousel", new Vector3(-14, 0, -14)).AddComponent<JustRotating>();
		GameObject cart = Build.Object("Cart", new Vector3(-16, 0, 6));
		Build.Object("CartWheel", new Vector3(0.6f, 0.4f, 0), cart.transform).AddComponent<WheelRotation>();
		GameObject car = Build.Object("Car", new Vector3(26, 0, -26));
		WheelCollider wheelCollider = Build.Object("WheelCollider", new Vector3(0.8f, 0.6f, 1.2f), car.transform).AddComponent<WheelCollider>();
		wheelCollider.radius = 0.4f;
		wheelCollider.rpm = 20;
		Build.Object("CarWheel", new Vector3(0.8f, 0.6f, 1.2f), car.transform).AddComponent<wheelalign>().corresponding = wheelCollider;

		// The walkers' route marks, hidden in play.
		Waypoint("WalkStart", new Vector3(16, 0, -4));
		Waypoint("WalkEnd", new Vector3(16, 0, -24));
	}

	/// <summary>
	/// A tagged area whose children are the places, and the trigger that moves between them.
	/// </summary>
	static void Spots(string area, string spot, string trigger, Vector3[] places)
	{
		GameObject parent = Build.Object(area, Vector3.zero, null, area);
		for (int i = 0; i < places.Length; i++)
		{
			Build.Object(area + "Place" + (i + 1), places[i], parent.transform);
		}
		Build.Box(spot, trigger, places[places.Length - 1], new Vector3(2, 2, 2), true);
	}

	static void Waypoint(string name, Vector3 position)
	{
		GameObject mark = Build.Object(name, position);
		mark.AddComponent<Renderer>();
		mark.AddComponent<WayPointRendereroff>();
	}

	/// <summary>
	/// The play area (action buttons, stat bars and texts), the timer, the Free Roam level display
	/// and experience, the red flash, and GamePlayManager holding them.
	/// </summary>
	static GamePlayManager Hud(out GameObject playArea)
	{
		playArea = Build.Object("PlayArea", Vector3.zero, null, "PlayArea");
		Transform area = playArea.transform;
		Build.Gui("Btn_EnableRun", 0.92f, 0.1f, 100, 100, area);
		Build.Gui("Btn_Smelling", 0.82f, 0.1f, 100, 100, area);
		Build.Gui("Btn_Drink", 0.72f, 0.1f, 100, 100, area);
		Build.Gui("Btn_Eating", 0.62f, 0.1f, 100, 100, area, "EatGUI");
		GUITexture eatBar = Bar("EatingBar", 0.57f, 0.2f, area);
		eatBar.tag = "EatBar";
		eatBar.enabled = false;

		GamePlayManager manager = Build.Object("GamePlayManager", Vector3.zero).AddComponent<GamePlayManager>();
		Transform stats = Build.Object("Stats", Vector3.zero, area).transform;
		Build.Gui("StatsFrame", 0.02f, 0.76f, 380, 180, stats).gameObject.AddComponent<GuiTextureResolution>();
		string[] bars = { "HealthBar2", "HungerBar2", "DrinkBar2", "EnergyBar2" };
		string[] texts = { "Health", "Hungry", "Thirsty", "Energy" };
		for (int i = 0; i < bars.Length; i++)
		{
			Bar(bars[i], 0.03f, 0.95f - i * 0.05f, stats);
			Serialized(manager, "mg_" + texts[i] + "Text", Build.Text(texts[i] + "Text", 0.25f, 0.95f - i * 0.05f, "", stats).gameObject);
		}

		GUIText timer = Build.Text("Timer", 0.5f, 0.95f, "", null, "Timer");
		GUITexture timerFrame = Build.Gui("TimerFrame", 0.5f, 0.95f, 160, 60);
		manager.mg_timerDisplay = new GameObject[] { timer.gameObject, timerFrame.gameObject };

		Transform roamHud = Build.Object("FreeRoamHud", Vector3.zero).transform;
		manager.mtext_levelDisp = Build.Text("LevelText", 0.92f, 0.95f, "", roamHud);
		Bar("ExpBar", 0.6f, 0.95f, roamHud);
		Serialized(manager, "mg_LevelUpScoreText", Build.Text("LevelUpScore", 0.78f, 0.95f, "", roamHud).gameObject);
		manager.mg_LevelUP = Engine.Prefab("LevelUp");

		Build.Gui("AttackEffect", 0.5f, 0.5f, 1280, 800, null, "AttackEffect");
		return manager;
	}

	static GUITexture Bar(string name, float x, float y, Transform parent)
	{
		GUITexture bar = Build.Gui(name, x, y, 200, 20, parent);
		bar.gameObject.AddComponent<GUIProgressBar>();
		return bar;
	}

	/// <summary>
	/// The player's dog with its clips, sensors, paw, body, hurt box, camera and the five models.
	/// </summary>
	static void Dog()
	{
		GameObject dog = Build.Object("Dog", Vector3.zero, null, "Player");
		CharacterControllerScript script = dog.AddComponent<CharacterControllerScript>();
		CharacterController controller = dog.GetComponent<CharacterController>();
		controller.center = new Vector3(0, 1, 0);
		controller.radius = 0.7f;
		// It walks at first (Run switches running on) and gets up to speed in about a second.
		script.mb_IsRuningEnable = false;
		script.mf_SpeedSmoothing = 3;
		script.m_Animation = dog.AddComponent<Animation>();
		script.IdleAnimation = Build.Clip("Idle");
		script.Walk_FrontAniamtion = Build.Clip("WalkFront");
		script.Walk_BackAniamtion = Build.Clip("WalkBack");
		script.RunAnimation = Build.Clip("Run");
		script.JumpAniamtion = Build.Clip("Jump");
		script.DrinkAnimation = Build.Clip("Drink");
		script.EatAniamtion = Build.Clip("Eat");
		script.Death1Aniamtion = Build.Clip("Death1");
		script.Death2Aniamtion = Build.Clip("Death2");
		script.AttackAniamtion = Build.Clip("Attack");
		script.JumpAttackAnimation = Build.Clip("JumpAttack");
		script.HowlingAnimation = Build.Clip("Howl");
		script.PissingAnimation = Build.Clip("Piss");
		script.ShittingAniamtion = Build.Clip("Shit");
		script.SmellingAnimation = Build.Clip("Smell");
		script.RestingAnimation = Build.Clip("Rest");
		script.GetUpAnimation = Build.Clip("GetUp");
		script.BarkingAnimation = Build.Clip("Bark");
		script.mg_poopPrefab = Engine.Prefab("Poop");
		// Start finds the sounds by tag; the inspector holds them too, for a change of animation
		// before Start (Awake plays the death clip and sound while the last life is still dead).
		script.maudio_bark = GameObject.Find("BarkSound").audio;
		script.maudio_poop = GameObject.Find("ShitSound").audio;
		script.maudio_piss = GameObject.Find("PissSound").audio;
		script.maudio_attack = GameObject.Find("AttackSound").audio;
		script.maudio_smell = GameObject.Find("SmellSound").audio;
		script.maudio_drink = GameObject.Find("DrinkSound").audio;
		script.maudio_eat = GameObject.Find("EatSound").audio;
		script.maudio_death = GameObject.Find("DeathSound").audio;

		Transform body = dog.transform;
		Build.Object("Piss", new Vector3(0, 0.5f, -0.6f), body).AddComponent<ParticleEmitter>();
		Build.Box("MessSensor", null, new Vector3(0, 0.5f, 0), Vector3.one, true, body).AddComponent<ShitPissDetection>();
		// The paw rests inside the controller's box and swings 2.2 ahead, once an attack.
		Build.Box("Paw", "PlayerPaw", new Vector3(0, 0.4f, 0), new Vector3(0.8f, 0.8f, 0.8f), true, body).AddComponent<PawSwing>().reach = new Vector3(0, 0.4f, 2.2f);
		// The enemies' rays, 1 above their feet, meet this box first, from 3 away, and an enemy that
		// touches the controller's box still has its ray start outside it. Their paws swing into the
		// hurt box, only a little wider than the controller's box, so a paw at rest inside its
		// enemy's box is never in it.
		Build.Box("Body", "PlayerBody", new Vector3(0, 1, 0), new Vector3(2.2f, 2, 2.2f), true, body);
		Build.Box("HurtBox", null, new Vector3(0, 1, 0), new Vector3(1.6f, 1.6f, 1.6f), true, body).AddComponent<DetectingAttack>();
		Build.Object("Anus", new Vector3(0, 0.6f, -0.8f), body, "Anus");
		Build.Camera("MainCamera", new Vector3(0, 4, -7), new Vector3(20, 0, 0)).transform.parent = body;

		DogInGame models = dog.AddComponent<DogInGame>();
		models.mg_dog1 = Build.Object("DogModel1", Vector3.zero, body);
		models.mg_dog2 = Build.Object("DogModel2", Vector3.zero, body);
		models.mg_dog3 = Build.Object("DogModel3", Vector3.zero, body);
		models.mg_dog4 = Build.Object("DogModel4", Vector3.zero, body);
		models.mg_dog5 = Build.Object("DogModel5", Vector3.zero, body);
	}

	/// <summary>
	/// An enemy dog or cat, asleep until the player comes within 100, facing away from the start.
	/// </summary>
	static void Enemy(string name, Vector3 position, bool cat)
	{
		// The box holds the ray start, one above the feet, so its own rays leave it out.
		GameObject enemy = Build.Box(name, null, position, new Vector3(1.2f, 3, 1.6f), false);
		enemy.transform.LookAt(position * 2);
		enemy.AddComponent<Rigidbody>().isKinematic = true;
		string kind = cat ? "Cat" : "Dog";
		EnemyAnimals animals = enemy.AddComponent<EnemyAnimals>();
		animals.m_Animation = enemy.AddComponent<Animation>();
		animals.WalkAnimation = Build.Clip(kind + "Walk");
		animals.RunAnimation = Build.Clip(kind + "Run");
		animals.AttackAnimation = Build.Clip(kind + "Attack");
		animals.IdleAnimation = Build.Clip(kind + "Idle");
		animals.HitAnimation = Build.Clip(kind + "Hit");
		animals.Death1Animation = Build.Clip(kind + "Death1");
		animals.Death2Animation = Build.Clip(kind + "Death2");
		animals.mf_animalHealth = cat ? 1 : 2;
		animals.mg_HealthBar = Build.Object("HealthBar", new Vector3(0, 2, 0), enemy.transform);
		animals.mg_HealthBar.AddComponent<Renderer>();
		// Low, below the rays; it rests inside the enemy's box and swings 2.2 ahead, each half second.
		PawSwing paw = Build.Box("Paw", "EnemyPaw", new Vector3(0, 0.3f, 0), new Vector3(0.8f, 0.6f, 0.8f), true, enemy.transform).AddComponent<PawSwing>();
		paw.reach = new Vector3(0, 0.3f, 2.2f);
		paw.loop = true;
		Build.Object("Skin", Vector3.zero, enemy.transform).AddComponent<SkinnedMeshRenderer>();

		EnemyAI ai = enemy.AddComponent<EnemyAI>();
		ai._rayCastePosi = Build.Object("RayStart", Vector3.up, enemy.transform).transform;
		ai._followSpeed = 4;
		ai._walkSpeed = 0.5f;
		ai.mb_cat = cat;
		ai._walkFree = !cat;
		ai.mb_blink = true;
	}

	/// <summary>
	/// A human, idle or walking to the route's end and back; CityZen is a woman (her scream).
	/// </summary>
	static void Human(string name, string tag, Vector3 position, Transform routeEnd)
	{
		GameObject human = Build.Box(name, tag, position, new Vector3(1, 4, 1), false);
		human.AddComponent<Rigidbody>().isKinematic = true;
		human.AddComponent<Animator>();
		CharacterAnimator animator = human.AddComponent<CharacterAnimator>();
		animator.walk = routeEnd != null;
		animator.idle = routeEnd == null;
		Build.Object("Skin", Vector3.zero, human.transform).AddComponent<SkinnedMeshRenderer>();
		HumanBeingAI ai = human.AddComponent<HumanBeingAI>();
		ai.mt_endPoint = routeEnd;
		ai.mf_RunSpeed = 8;
		ai.mf_lookSpeed = 5;
		ai.mb_resetIdle = routeEnd == null;
		ai.mb_blink = true;
	}

	/// <summary>
	/// A UIparent of GUI textures in the middle of the screen, sliding in from above.
	/// </summary>
	static UIparent SlidePanel(string name, params string[] elements)
	{
		UIparent panel = Build.Panel(name);
		for (int i = 0; i < elements.Length; i++)
		{
			GUITexture element = Build.Gui(elements[i], 0.5f, 0.6f - i * 0.2f, 400, 120, panel.transform);
			element.gameObject.AddComponent<GUISizeHandler>();
			Build.Slide(element, new Vector3(0, 1, 0));
		}
		return panel;
	}

	/// <summary>
	/// Sets a private [SerializeField] field, as the inspector does.
	/// </summary>
	static void Serialized(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
