// The menu scenes: MainMenu, LoadScene and SelectionScene.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Where LevelSelection sends the selection dogs before they walk into view.
	/// </summary>
	static readonly Vector3 MenuDogStart = new Vector3(176.3635f, 0.2160027f, 79.81f);

	/// <summary>
	/// The intro: the camera flies to the lying dog (CamToDog), then on to its menu spot
	/// (CamToTitle, ending at CamPosi3, facing y 290); the dog gets up, walks (DogWalkPath) and jumps
	/// (DogJumpPath) in front of the title; the mode signs stand between the two.
	/// </summary>
	static void MainMenu()
	{
		// The nodes chain together: CamToDog ends at the start of CamToTitle, which is also
		// CamPosi1. The middle and last nodes of CamToTitle are CamPosi2 and CamPosi3. Build.Path
		// sets each path's pathName to its object name.
		Build.Path("CamToDog", new Vector3(-262, 8, 130), new Vector3(-265, 5, 142), new Vector3(-268, 2.5f, 150));
		Build.Path("CamToTitle", new Vector3(-268, 2.5f, 150), new Vector3(-271, 3, 157), new Vector3(-277, 2, 161.7f));
		// The walk starts where IntroDog's box stands and ends at the first node of the jump. The
		// jump's peak at height 1.6 lies inside DogJumpTrigger, which spans heights 0.7 to 1.7,
		// and the jump lands on DogFinalPose.
		Build.Path("DogWalkPath", new Vector3(-274, 0, 150), new Vector3(-278, 0, 155), new Vector3(-281, 0, 159.5f), new Vector3(-283, 0, 163));
		Build.Path("DogJumpPath", new Vector3(-283, 0, 163), new Vector3(-284.3f, 1.6f, 164), new Vector3(-285.5f, 0.5f, 164.8f));

		GameObject title = Build.Object("Title", new Vector3(-292, 5, 167.2f));
		// The D and G letters sit at equal and opposite offsets from the O, so the three letters
		// lie on one line through the title's centre.
		GameObject letterD = Build.Object("TitleD", new Vector3(-0.41f, 0, -1.13f), title.transform);
		GameObject letterO = Build.Object("TitleO", Vector3.zero, title.transform);
		GameObject letterG = Build.Object("TitleG", new Vector3(0.41f, 0, 1.13f), title.transform);
		GameObject wood = Build.Object("ModeBoard", new Vector3(-290.2f, 1.5f, 166.5f));
		// The two signs are solid boxes set symmetrically about ModeBoard, 1.2 away in x and 3.3
		// away in z on opposite sides. Their tags are what tell the two apart.
		GameObject freeRoam = Build.Box("FreeRoamSign", "FreeRoam", new Vector3(-291.4f, 1.5f, 163.2f), new Vector3(0.6f, 1.2f, 2), false);
		GameObject challenges = Build.Box("ChallengesSign", "Challenges", new Vector3(-289, 1.5f, 169.8f), new Vector3(0.6f, 1.2f, 2), false);
		Build.Box("DogJumpTrigger", null, new Vector3(-284.3f, 1.2f, 164), Vector3.one, true).AddComponent<DogJumpTrig>();
		GameObject dogFinal = Build.Object("DogFinalPose", new Vector3(-285.5f, 0.5f, 164.8f));
		// A yaw of 290 matches CamPosi3, so the camera ends facing the same way as the dog's final
		// pose.
		dogFinal.transform.eulerAngles = new Vector3(0, 290, 0);
		GameObject dogLook = Build.Object("DogLookAt", new Vector3(-284, 0, 165));
		Build.Object("StoreBone", new Vector3(-284.5f, 2.4f, 142.6f)).AddComponent<JustRotating>();

		// The intro dog lies at the start of its walk; its body carries it through the jump trigger.
		GameObject dog = Build.Box("IntroDog", "Player", new Vector3(-274, 0, 150), new Vector3(0.6f, 0.8f, 1.2f), false);
		// The centre is raised by 0.4, half the box's height, so the box sits on the ground from
		// the dog's feet upward instead of being centred on them.
		dog.GetComponent<BoxCollider>().center = new Vector3(0, 0.4f, 0);
		dog.transform.eulerAngles = new Vector3(0, 90, 0);
		// A kinematic Rigidbody lets trigger events fire against DogJumpTrigger, which has none,
		// while the physics engine does not push the dog.
		dog.AddComponent<Rigidbody>().isKinematic = true;
		MenuAnimation(dog, "anim_lyDown");
		IntroDog introDog = dog.AddComponent<IntroDog>();
		introDog.mg_freeRoam = freeRoam;
		introDog.mg_challenges = challenges;
		introDog.mg_title = title;
		introDog.mg_wood = wood;
		introDog.mg_titleD = letterD;
		introDog.mg_titleO = letterO;
		introDog.mg_titleG = letterG;
		introDog.mt_lookAt = dogLook.transform;
		introDog.mt_menuTitle = title.transform;
		introDog.mt_dogFinalPosi = dogFinal.transform;
		// These are separate clip objects from the one MenuAnimation gave the Animation component;
		// they share only the name.
		introDog.anim_lyDown = Build.Clip("anim_lyDown");
		introDog.anim_getUp = Build.Clip("anim_getUp");
		introDog.anim_Walk = Build.Clip("anim_Walk");
		introDog.anim_jump = Build.Clip("anim_jump");
		introDog.anim_Alert = Build.Clip("anim_Alert");
		introDog.anim_attack = Build.Clip("anim_attack");
		introDog.mf_lookSpeed = 3;
		introDog.mt_walkSpeed = 5;
		introDog.maudio_barkIntro = MenuSound("IntroBark", dog.transform);
		introDog.maudio_growl = MenuSound("IntroGrowl", dog.transform);

		// The dog of the settings page, in view of IntroCamera's settings spot.
		GameObject setDog = Build.Object("SettingsDog", new Vector3(-285, 0.5f, 189.1f));
		MenuAnimation(setDog, "anim_idle");
		ParticleEmitter piss = Build.Object("PissEffect", new Vector3(0.3f, 0.2f, 0.3f), setDog.transform).AddComponent<ParticleEmitter>();
		// With emit off, the emitter sends no particles until something switches it on.
		piss.emit = false;

		UIparent mainMenu = Build.Panel("MainMenuUI");
		// An offset of 1 in x puts these buttons a full screen width to the right while they are
		// out, so SettingsBtn waits at x 1.93.
		MenuButton("SettingsBtn", 0.93f, 0.88f, mainMenu.transform, new Vector3(1, 0, 0));
		MenuButton("StoreBtn", 0.93f, 0.72f, mainMenu.transform, new Vector3(1, 0, 0));
		// The hint slides up from below, from y 0.08 - 1 = -0.92.
		Build.Slide(Build.Text("ModeHint", 0.5f, 0.08f, "Tap a sign: Free Roam or Challenges", mainMenu.transform), new Vector3(0, -1, 0));

		UIparent settings = Build.Panel("SettingsUI");
		Build.Slide(Build.Text("SettingsTitle", 0.2f, 0.9f, "Settings", settings.transform), new Vector3(-1, 0, 0));
		GUITexture soundButton = MenuButton("SoundBtn", 0.2f, 0.6f, settings.transform, new Vector3(-1, 0, 0));
		SoundControl sound = soundButton.gameObject.AddComponent<SoundControl>();
		// SoundControl sits on the same object as the button whose texture it swaps.
		sound.Btn_Sound = soundButton;
		sound.Sound_On_Texture = MenuTexture("sound_on", 128, 128);
		sound.Sound_Off_Texture = MenuTexture("sound_off", 128, 128);
		MenuButton("SettingsBackBtn", 0.08f, 0.1f, settings.transform, new Vector3(-1, 0, 0));

		// The store restores the purchases when it starts.
		UIparent store = Build.Panel("StoreUI");
		store.gameObject.AddComponent<AndroidInApps>();
		Build.Slide(Build.Text("StoreTitle", 0.5f, 0.92f, "Store", store.transform), new Vector3(0, 1, 0));
		// The store items drop in from above, while the back button comes in from the left like
		// the one on the settings page.
		MenuButton("NoAdsItem", 0.25f, 0.5f, store.transform, new Vector3(0, 1, 0));
		MenuButton("UnlockDogsItem", 0.5f, 0.5f, store.transform, new Vector3(0, 1, 0));
		MenuButton("UnlockAllItem", 0.75f, 0.5f, store.transform, new Vector3(0, 1, 0));
		MenuButton("StoreBackBtn", 0.08f, 0.1f, store.transform, new Vector3(-1, 0, 0));
		// IntroDog and IntroCamera both get this same MainMenuUI panel.
		introDog.s_mainMenuUI = mainMenu;

		// The camera starts at the first node of CamToDog.
		Camera camera = Build.Camera("MainCamera", new Vector3(-262, 8, 130), Vector3.zero);
		IntroCamera intro = camera.gameObject.AddComponent<IntroCamera>();
		intro.mt_camPosi1 = Build.Object("CamPosi1", new Vector3(-268, 2.5f, 150)).transform;
		intro.mt_camPosi2 = Build.Object("CamPosi2", new Vector3(-271, 3, 157)).transform;
		intro.mt_camPosi3 = Build.Object("CamPosi3", new Vector3(-277, 2, 161.7f)).transform;
		// The yaw rises along the flight, from about 270 to 280 to 290.
		intro.mt_camPosi1.eulerAngles = new Vector3(0, 269.759f, 0);
		intro.mt_camPosi2.eulerAngles = new Vector3(0, 280, 0);
		intro.mt_camPosi3.eulerAngles = new Vector3(0, 290, 0);
		intro.mt_dog = dog.transform;
		intro.mf_lookSpeed = 2;
		intro._setDog = setDog;
		intro.s_settingsUI = settings;
		intro.s_storeUI = store;
		intro.s_mainMenuUI = mainMenu;
		intro.mp_pissEffect = piss;
		intro.anim_idle = Build.Clip("anim_idle");
		intro.anim_piss = Build.Clip("anim_piss");
		intro.maudio_dogPiss = MenuSound("DogPissSound", setDog.transform);

		// The older menu script beside IntroCamera; nothing drives it.
		MenuManager manager = Build.Object("MenuManager", Vector3.zero).AddComponent<MenuManager>();
		// MenuManager is given the same settings dog, panels and emitter as IntroCamera.
		manager._setDog = setDog;
		manager.s_settingsUI = settings;
		manager.s_storeUI = store;
		manager.mp_pissEffect = piss;

		Build.Object("UnityAds", Vector3.zero).AddComponent<UnityAdsExample>();
	}

	/// <summary>
	/// The loading screen: LoadingScene loads StaticVariables.sv_LoadScene half a second in; the
	/// spinner's text gains a dot every half second and the running dog cycles its frames.
	/// </summary>
	static void LoadScene()
	{
		Build.Camera("MainCamera", Vector3.zero, Vector3.zero);
		// Build.Gui centres the inset on the point, so this 1280 by 800 texture is centred on
		// viewport 0, 0, the bottom-left corner.
		GUITexture screen = Build.Gui("LoadingScreen", 0, 0, 1280, 800);
		screen.gameObject.AddComponent<LoadingScene>()._loadingScreen = screen;
		Build.Gui("LoadingLogo", 0.02f, 0.8f, 256, 128).gameObject.AddComponent<GuiTextureResolution>();

		GUITexture spinnerBg = Build.Gui("SpinnerBg", 0.5f, 0.5f, 200, 200);
		// TextMesh is world-space text. It and the spinner stand 10 in front of the camera at the
		// origin, with the text 2 below the spinner.
		TextMesh text = Build.Object("LoadingText", new Vector3(0, -2, 10)).AddComponent<TextMesh>();
		loadRotater spinner = Build.Object("LoadingSpinner", new Vector3(0, 0, 10)).AddComponent<loadRotater>();
		spinner.bg = spinnerBg.gameObject;
		spinner.loadingTxt = text;

		GUITexture run = Build.Gui("LoadingDog", 0.85f, 0.15f, 128, 128);
		GuiTextureAnimation frames = run.gameObject.AddComponent<GuiTextureAnimation>();
		frames._target = run.gameObject;
		frames.loopAnim = true;
		// With four frames of 0.1 seconds each, one cycle of the running dog lasts 0.4 seconds.
		frames.delay = 0.1f;
		frames._loading = new Texture[4];
		for (int i = 0; i < frames._loading.Length; i++)
		{
			// This gives the textures dog_run1 to dog_run4.
			frames._loading[i] = MenuTexture("dog_run" + (i + 1), 128, 128);
		}
	}

	/// <summary>
	/// The theme, level and dog choice. The camera (LevelSelection) turns slowly over the park; for
	/// the dogs it flies along CamToPark to face +z, where a dog stops at x 148.7285 in front of it.
	/// </summary>
	static void SelectionScene()
	{
		// The path starts where the camera starts and ends at x 148.7285, the x where a selected
		// dog stops.
		Build.Path("CamToPark", new Vector3(100, 12, 40), new Vector3(128, 6, 58), new Vector3(148.7285f, 1.2f, 72));
		Build.Object("Windmill", new Vector3(160, 4, 95)).AddComponent<JustRotating>();

		AnimationClip walk = Build.Clip("anim_Walk");
		GameObject[] dogs = new GameObject[5];
		GameObject[] boards = new GameObject[5];
		UIparent[] dogPanels = new UIparent[5];
		// opensAt is indexed by dog, and the first entry is never read. For example, i 2 gives
		// "Opens at dog level 7".
		int[] opensAt = { 0, 5, 7, 10, 12 };
		for (int i = 0; i < 5; i++)
		{
			string dogName = "Dog" + (i + 1);
			// All five dogs start at MenuDogStart, each tagged with its own name, Dog1 to Dog5.
			dogs[i] = Build.Box(dogName, dogName, MenuDogStart, new Vector3(0.6f, 0.8f, 1.2f), false);
			dogs[i].GetComponent<BoxCollider>().center = new Vector3(0, 0.3f, 0);
			MenuAnimation(dogs[i], "anim_Idle");
			dogPanels[i] = Build.Panel(dogName + "UI");
			Build.Slide(Build.Text(dogName + "Name", 0.5f, 0.85f, "Dog " + (i + 1), dogPanels[i].transform), new Vector3(0, 1, 0));
			string info = i == 0 ? "Always open" : "Opens at dog level " + opensAt[i];
			Build.Slide(Build.Text(dogName + "Info", 0.5f, 0.78f, info, dogPanels[i].transform), new Vector3(0, 1, 0));
			// Only dogs 2 to 5 get a board, so boards[0] stays null and only boards[1] to
			// boards[4] are handed on.
			if (i > 0)
			{
				boards[i] = Build.Object(dogName + "Board", new Vector3(0, 1.2f, 0), dogs[i].transform);
				boards[i].AddComponent<Renderer>();
			}
		}

		// The first dog's walk cycle runs faster.
		dogs[0].AddComponent<AnimationFast>().anim_walk = walk;

		UIparent themes = Build.Panel("ThemeUI");
		Build.Slide(Build.Text("ThemeTitle", 0.5f, 0.9f, "Choose a theme", themes.transform), new Vector3(0, 1, 0));
		MenuButton("CityBtn", 0.3f, 0.5f, themes.transform, new Vector3(0, 1, 0)).gameObject.AddComponent<SelectionButton>().ms_theme = "City";
		MenuButton("VillageBtn", 0.7f, 0.5f, themes.transform, new Vector3(0, 1, 0)).gameObject.AddComponent<SelectionButton>().ms_theme = "Village";

		UIparent levels = Build.Panel("LevelSelectionUI");
		Build.Slide(Build.Text("LevelsTitle", 0.5f, 0.95f, "Choose a level", levels.transform), new Vector3(0, 1, 0));

		// The level list: ten buttons, the lock icons on 2 to 10; a swipe scrolls it up to show
		// the lower ones, and its buttons come in each time the list is shown again.
		GameObject scroll = Build.Object("LevelScroll", Vector3.zero);
		// The array has 11 slots so that each index equals its level number; slots 0 and 1 stay
		// null because level 1 has no lock.
		GUITexture[] locks = new GUITexture[11];
		MoveUIBase[] levelButtons = new MoveUIBase[10];
		for (int n = 1; n <= 10; n++)
		{
			// Buttons step down by 0.15: level 1 sits at 0.8, level 5 at 0.2 and level 10 at
			// -0.55. A rise of 0.75, the swipe's _max, takes level 10 from -0.55 up to 0.2.
			GUITexture button = MenuButton("Level" + n + "Btn", 0.5f, 0.8f - 0.15f * (n - 1), scroll.transform, new Vector3(-1, 0, 0));
			// MenuButton has already added a MoveUIBase through Build.Slide, so this fetches that
			// one.
			levelButtons[n - 1] = button.GetComponent<MoveUIBase>();
			button.gameObject.AddComponent<SelectionButton>().mi_level = n;
			if (n > 1)
			{
				// Each lock is a child of its button, so it moves with the button.
				locks[n] = Build.Gui("Lock" + n, 0.1f, 0, 48, 48, button.transform);
			}
		}
		SwipeScript swipe = scroll.AddComponent<SwipeScript>();
		swipe._min = 0;
		swipe._max = 0.75f;
		ButtonAnims buttonAnims = scroll.AddComponent<ButtonAnims>();
		buttonAnims._buttons = levelButtons;
		buttonAnims.blackScreen = true;
		buttonAnims._blackTexture = Build.Object("LevelsShade", Vector3.zero);
		// The shade starts with its renderer switched off.
		buttonAnims._blackTexture.AddComponent<Renderer>().enabled = false;

		UIparent dogChoice = Build.Panel("DogSelectionUI");
		GUITexture prev = MenuButton("DogPrevBtn", 0.08f, 0.6f, dogChoice.transform, new Vector3(-1, 0, 0));
		GUITexture next = MenuButton("DogNextBtn", 0.92f, 0.6f, dogChoice.transform, new Vector3(1, 0, 0));
		// The previous and next buttons step the dog choice by -1 and +1, and they slide in from
		// the left and the right.
		prev.gameObject.AddComponent<SelectionButton>().mi_dogStep = -1;
		next.gameObject.AddComponent<SelectionButton>().mi_dogStep = 1;
		MenuButton("DogsBackBtn", 0.08f, 0.9f, dogChoice.transform, new Vector3(-1, 0, 0));
		Build.Slide(Build.Text("PickDogText", 0.5f, 0.1f, "Tap a dog to play", dogChoice.transform), new Vector3(0, -1, 0));

		// The hint and the camera scroll bar are not under any panel, so no panel slides them.
		GUITexture scrollHint = Build.Gui("ScrollHint", 0.5f, 0.15f, 256, 64);
		GameObject cameraScroll = Build.Gui("CameraScroll", 0.97f, 0.5f, 24, 480).gameObject;
		AudioSource dogSound = Build.Object("DogSelectionSound", Vector3.zero).AddComponent<AudioSource>();

		// The camera starts at the first node of CamToPark with a yaw of 90.
		Camera camera = Build.Camera("MainCamera", new Vector3(100, 12, 40), new Vector3(0, 90, 0));
		LevelSelection select = camera.gameObject.AddComponent<LevelSelection>();
		select.ms_ThemeUI = themes;
		select.ms_LevelSelectionUI = levels;
		select.ms_DogSelectionUI = dogChoice;
		select.ms_dog1UI = dogPanels[0];
		select.ms_dog2UI = dogPanels[1];
		select.ms_dog3UI = dogPanels[2];
		select.ms_dog4UI = dogPanels[3];
		select.ms_dog5UI = dogPanels[4];
		select.mg_cameraScroll = cameraScroll;
		select.mg_levelScroll = scroll;
		select.mgui_scrollHint = scrollHint;
		select.mgui_dogNext = next;
		select.mgui_dogPrev = prev;
		select.anim_Idle = Build.Clip("anim_Idle");
		select.anim_Walk = walk;
		select.mgo_dog1 = dogs[0];
		select.mgo_dog2 = dogs[1];
		select.mgo_dog3 = dogs[2];
		select.mgo_dog4 = dogs[3];
		select.mgo_dog5 = dogs[4];
		// Dog 1 has no board, so the board fields start at mg_dog2Board, taken from boards[1].
		select.mg_dog2Board = boards[1];
		select.mg_dog3Board = boards[2];
		select.mg_dog4Board = boards[3];
		select.mg_dog5Board = boards[4];
		// locks[2] to locks[10] fill lock2 to lock10, which are exactly the levels that got a
		// lock.
		select.mgui_lock2 = locks[2];
		select.mgui_lock3 = locks[3];
		select.mgui_lock4 = locks[4];
		select.mgui_lock5 = locks[5];
		select.mgui_lock6 = locks[6];
		select.mgui_lock7 = locks[7];
		select.mgui_lock8 = locks[8];
		select.mgui_lock9 = locks[9];
		select.mgui_lock10 = locks[10];
		select.maudio_dogSelection = dogSound;
	}

	/// <summary>
	/// A menu button: a GUI texture scaled to the screen that slides by the offset.
	/// </summary>
	static GUITexture MenuButton(string name, float x, float y, Transform parent, Vector3 offset)
	{
		// Every menu button is 128 by 96 and centred on its viewport point.
		GUITexture button = Build.Gui(name, x, y, 128, 96, parent);
		button.gameObject.AddComponent<GUISizeHandler>();
		Build.Slide(button, offset);
		return button;
	}

	static Texture2D MenuTexture(string name, int width, int height)
	{
		Texture2D texture = Build.Blank(width, height);
		// The name is the only thing that tells these blank textures apart.
		texture.name = name;
		return texture;
	}

	/// <summary>
	/// An Animation that plays its first clip, as one set to play automatically.
	/// </summary>
	static Animation MenuAnimation(GameObject go, string clip)
	{
		Animation animation = go.AddComponent<Animation>();
		// Animation.Play with no argument plays the component's default clip, which is the one set
		// here.
		animation.clip = Build.Clip(clip);
		animation.Play();
		return animation;
	}

	static AudioSource MenuSound(string name, Transform parent)
	{
		// The source is a child at its parent's origin, so it moves with the parent.
		return Build.Object(name, Vector3.zero, parent).AddComponent<AudioSource>();
	}
}
