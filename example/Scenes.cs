// Builds in code the scenes that the Unity editor would hold, with blank art and sound that have
// names only.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The logo object gets three blank materials for logoFader to cycle through; the returned
	/// fader lets a caller reach it.
	/// </summary>
	public static logoFader BuildLogo()
	{
		Engine.NewScene();
		new GameObject("Main Camera").AddComponent<Camera>();
		logoFader fader = Shown("Logo", 0, 0, 0).AddComponent<logoFader>();
		fader.logoMaterialArray = new Material[] { Blank("logo 1"), Blank("logo 2"), Blank("logo 3") };
		return fader;
	}

	// Each setting is a saved key=value, such as singleMode=1, bgIndex=2, manualMove=1 or gfxActiveFlag=1.
	public static GlobalGameManager BuildGame(params string[] settings)
	{
		// Each setting must be key=integer, or the split or int.Parse throws. The values are saved
		// before the scene exists, so behaviours that read PlayerPrefs in Awake see them on the
		// first Step.
		foreach (string setting in settings)
		{
			string[] keyAndValue = setting.Split('=');
			PlayerPrefs.SetInt(keyAndValue[0], int.Parse(keyAndValue[1]));
		}
		// Every new GameObject joins Engine.objects, so the scene is cleared before any object is
		// made, not after.
		Engine.NewScene();
		GameObject camera = Placed("Main Camera", 0, 10, 1.4f);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };

		GameObject managerObject = Placed("GameManager", 0, 0, 0);
		managerObject.AddComponent<AudioSource>();
		managerObject.AddComponent<gfxActivator>();
		GlobalGameManager manager = managerObject.AddComponent<GlobalGameManager>();

		manager.backgroundPlane = Shown("Background", 0, 0, 1.4f);
		manager.backgroundTexture = new Texture2D[] { Art("Ground River"), Art("Ground Tree"), Art("Ground Mouse"), Art("Ground Cat"), Art("Ground Mermaid") };
		manager.dummyPositions = new GameObject[100];
		for (int cell = 1; cell <= 100; cell++)
		{
			// Rows run left to right, then right to left, upwards.
			int row = (cell - 1) / 10, column = row % 2 == 0 ? (cell - 1) % 10 : 9 - (cell - 1) % 10;
			// For cell 11: row 1 runs right to left, column 9, so x = -3.17 + 0.71 * 9 = 3.22 and
			// z = -2.72 + 0.91 = -1.81.
			manager.dummyPositions[cell - 1] = Shown("Cell " + cell, -3.17f + 0.71f * column, 0.05f, -2.72f + 0.91f * row);
			// Markers start hidden, and the game shows one when it needs it.
			manager.dummyPositions[cell - 1].GetComponent<Renderer>().enabled = false;
		}
		// Both pieces start on cell 1's position.
		manager.player_1 = Shown("__player_1", -3.17f, 0.05f, -2.72f);
		manager.AI = Shown("__AI", -3.17f, 0.05f, -2.72f);
		manager.AITextures = new Texture2D[] { Art("Player 2"), Art("Computer") };

		manager.dice = Shown("Dice", -2.4f, 0.1f, -4.2f);
		manager.dice_2 = Shown("Dice_2", 2.4f, 0.1f, -4.2f);
		// Only the dice get colliders, so a tap raycast can hit nothing else.
		manager.dice.AddComponent<BoxCollider>();
		manager.dice_2.AddComponent<BoxCollider>();
		manager.diceMats = new Material[6];
		for (int face = 1; face <= 6; face++)
			manager.diceMats[face - 1] = Blank("dice " + face);

		// These objects stand off the board at x = 5 until the layout moves them: 5 ladders, 7
		// snakes, 9 stars.
		manager.ladderGO = Row("Ladder", 5);
		manager.snakeGO = Row("Snake", 7);
		manager.starGO = Row("Star", 9);
		manager.snakeWithElectricity = Row("Electric Snake", 2);
		foreach (GameObject snake in manager.snakeWithElectricity)
			snake.AddComponent<AnimatedTextureUV>().enabled = false;
		manager.heartIcon = Shown("Heart", 2.8f, 0.1f, 6.2f);

		// The win plane waits off the board at x = 8.
		manager.winPlane = Shown("WinPlane", 8, 2, 1.4f);
		manager.winPlaneText = Placed("WinPlaneText", 8, 2.1f, 1.4f);
		manager.winPlaneText.AddComponent<TextMesh>();
		manager.screenTextObject = Placed("ScreenText", 0, 2, -3.6f);
		manager.screenTextObject.AddComponent<TextMesh>();
		manager.GUI_P1 = Shown("GUI_P1", -2.6f, 1, -4.8f);
		manager.GUI_AI = Shown("GUI_AI", 2.6f, 1, -4.8f);
		manager.GUI_Circle = Shown("GUI_Circle", 0, 1, -4.8f);
		manager.slideTrailRenderer = Placed("SlideTrail", 0, 1, 0);

		manager.fireWorks = new GameObject[] { Prefab("Firework") };
		manager.bubbleSplash = Prefab("BubbleSplash");
		manager.starPrizeObject = Prefab("StarPrize");
		// The prefab carries a TextMesh and a starPrize, so each clone writes its point into its
		// own text on Start.
		manager.starPrizeObject.AddComponent<TextMesh>();
		manager.starPrizeObject.AddComponent<starPrize>();

		manager.diceRoll = new AudioClip { name = "diceRoll" };
		manager.snakeBite = new AudioClip { name = "snakeBite" };
		manager.ladderRide = new AudioClip { name = "ladderRide" };
		manager.starCell = new AudioClip { name = "starCell" };
		manager.starCellOk = new AudioClip { name = "starCellOk" };
		manager.starCellBad = new AudioClip { name = "starCellBad" };
		manager.winGame = new AudioClip { name = "winGame" };
		manager.loseGame = new AudioClip { name = "loseGame" };
		manager.swipeSfx = new AudioClip { name = "swipeSfx" };

		Shown("Octopus", -4.2f, 0, 1).AddComponent<oktapusMover>();
		return manager;
	}

	static GameObject Placed(string name, float x, float y, float z)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, z);
		return gameObject;
	}

	static GameObject Shown(string name, float x, float y, float z)
	{
		GameObject gameObject = Placed(name, x, y, z);
		gameObject.AddComponent<Renderer>().sharedMaterial = Blank(name);
		return gameObject;
	}

	// Objects that the layouts place; until then they wait off the board.
	static GameObject[] Row(string name, int count)
	{
		GameObject[] row = new GameObject[count];
		for (int i = 0; i < count; i++)
			row[i] = Shown(name + " " + (i + 1), 5, 0.03f, i);
		return row;
	}

	// A prefab is an asset, not a part of the running scene.
	static GameObject Prefab(string name)
	{
		// Taken out of Engine.objects, so Step never runs its behaviours and neither raycasts nor
		// look see it; Instantiate puts copies in the scene.
		GameObject prefab = Placed(name, 0, 0, 0);
		Engine.objects.Remove(prefab);
		return prefab;
	}

	static Material Blank(string name)
	{
		// A new material and texture on each call, so no two objects share one.
		return new Material { name = name, mainTexture = Art(name) };
	}

	static Texture2D Art(string name)
	{
		return new Texture2D { name = name };
	}
}
