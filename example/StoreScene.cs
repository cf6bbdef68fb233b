// The engine's part: builds the store scene as Unity would load it, sends Awake and Start, then runs
// frames: each line "x y" on standard input is a tap at that screen point, after which the screen is
// printed again.
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreScene
{
	public GameObject MainMenu { get; set; }
	public GameObject Store { get; set; }
	/// <summary>
	/// Awake, Start and OnGUI reach these objects in this order; an object missing from the list
	/// never gets a message.
	/// </summary>
	private List<GameObject> objects;

	public static void Main()
	{
		StoreScene scene = Load();
		scene.Repaint();
		string line;
		// Runs until standard input ends; each line needs two numbers split by one space, in
		// screen pixels, since GUI.Button tests taps against scaled rects.
		while((line = Console.ReadLine()) != null)
		{
			string[] point = line.Split(' ');
			scene.Tap(float.Parse(point[0]), float.Parse(point[1]));
			scene.Repaint();
		}
	}

	public static StoreScene Load()
	{
		var scene = new StoreScene{
			MainMenu = new GameObject("MainMenu"),
			Store = new GameObject("Store")
		};
		// The store opens first: Send skips the inactive main menu until SetUiType activates it.
		scene.MainMenu.SetActive(false);

		// Added before StoreMenuController, so MenuScreen's OnGUI runs first on this object, and a
		// tap it uses up is no longer a MouseUp for scripts after it.
		MenuScreen menuScreen = scene.Store.AddComponent<MenuScreen>();
		// Rects are in 480 x 320 design units; on the 960 x 640 screen the Ok rect (200, 170, 80,
		// 30) is drawn at (400, 340, 160, 60).
		menuScreen.dialogTitleRect = new Rect(140, 100, 200, 20);
		menuScreen.dialogTextRect = new Rect(140, 125, 200, 40);
		menuScreen.dialogButtonRect = new Rect(200, 170, 80, 30);

		StoreMenuController store = scene.Store.AddComponent<StoreMenuController>();
		store.menuSkin = Skin("menu");
		store.inGameSkin = Skin("in-game");
		store.optionsSkin = Skin("options");
		store.bottlesFont = new Font("bottles-font");
		store.buttonNameFont = new Font("button-name-font");
		store.descriptionFont = new Font("description-font");
		store.bannerRect = new Rect(10, 5, 200, 40);
		store.bottlesRect = new Rect(230, 10, 100, 30);
		store.bottlesIconRect = new Rect(335, 15, 20, 20);
		store.getBottlesButtonRect = new Rect(360, 10, 30, 30);
		store.backButtonRect = new Rect(400, 10, 70, 30);
		store.labelsRect = new Rect(20, 50, 200, 20);
		store.labelsTopPadding = 5;
		store.labelsBottomPadding = 5;
		store.buttonsPadding = 5;
		// A checked row is 75 high instead of 50, with its description at 50 instead of 28.
		store.buttonsInfo = ButtonInfo(50, 28);
		store.buttonsCheckedInfo = ButtonInfo(75, 50);
		store.buttonBackground = new Texture2D("button-background");
		store.iconBackground = new Texture2D("icon-background");
		store.bottleIcon = new Texture2D("bottle-icon");
		store.levelIconOn = new Texture2D("level-on");
		store.levelIconOff = new Texture2D("level-off");
		store.bannerTexture = new Texture2D("banner");
		// Text-less buttons in this style print as [banner], the content the tests tap.
		store.customGUIStyle = new GUIStyle{
			normal = {background = store.bannerTexture}
		};

		var controllerObject = new GameObject("SelectModeSceneController");
		SelectModeSceneController controller = controllerObject.AddComponent<SelectModeSceneController>();
		controller.mainMenu = scene.MainMenu;
		controller.storeMenu = scene.Store;

		var audioObject = new GameObject("AudioController");
		audioObject.AddComponent<AudioController>().buttonClickSound = new AudioClip("button-click");

		scene.objects = new List<GameObject>{scene.MainMenu, scene.Store, controllerObject, audioObject};
		// Every active object gets Awake before any gets Start, so the Instance fields set in
		// Awake are ready by then.
		scene.Send("Awake");
		scene.Send("Start");
		return scene;
	}

	static GUISkin Skin(string name)
	{
		return new GUISkin{
			button = new GUIStyle{
				normal = {background = new Texture2D(name + "-button")}
			},
			font = new Font(name + "-font")
		};
	}

	// A row's layout: a background of that height, the description at that height in it
	static StoreMenuController.StoreButtonInfo ButtonInfo(float height, float descriptionY)
	{
		return new StoreMenuController.StoreButtonInfo{
			backgroundRect = new Rect(10, 0, 460, height),
			nameRect = new Rect(65, 5, 150, 20),
			iconBackgroundRect = new Rect(15, 5, 40, 40),
			iconPadding = new Rect(5, 5, 5, 5),
			iconRect = new Rect(20, 10, 30, 30),
			bottlesRect = new Rect(250, 15, 80, 20),
			bottleIconRect = new Rect(335, 15, 20, 20),
			levelIconRect = new Rect(65, 30, 12, 12),
			levelIconPaddingX = 15,
			buyButtonRect = new Rect(390, 10, 70, 30),
			descriptionRect = new Rect(65, descriptionY, 300, 20)
		};
	}

	public void Tap(float x, float y)
	{
		Frame(new Event{
			type = EventType.MouseUp,
			mousePosition = new Vector2(x, y)
		});
	}

	public void Repaint()
	{
		Console.WriteLine("-- screen --");
		// A new Event has type Repaint, the enum's first value, so this pass prints every control.
		Frame(new Event());
	}

	void Frame(Event guiEvent)
	{
		// Event.current is static, so it must be set before OnGUI for every GUI call in the pass
		// to see this event.
		Event.current = guiEvent;
		Send("OnGUI");
	}

	// As the engine, only active objects get messages
	void Send(string message)
	{
		foreach(GameObject gameObject in objects)
		{
			if(gameObject.activeSelf)
			{
				gameObject.SendMessage(message);
			}
		}
	}
}
