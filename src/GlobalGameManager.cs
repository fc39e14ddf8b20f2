/*
 * Runs a two-bean snakes-and-ladders game on a 100-cell track. Awake lays out the ladders, snakes
 * and star cells for the layout stored in PlayerPrefs, and roundTurnManager gives the turn by the
 * parity of the static round counter. A tap on a dice starts manageUsersTurn or manageAITurn,
 * which roll, store the new cell and start a movement coroutine; that coroutine runs on its own or
 * waits on slideToMove when manual move is on. When the bean reaches its target, checkTarget ends
 * the game, starts a ladder, snake or star coroutine that calls checkTarget again, grants a six
 * bonus, or calls changeTurn. Turn state is kept in public static fields, so Awake resets all of
 * them each time the scene loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GlobalGameManager : MonoBehaviour
{
	/// <summary>
	/// Bean of the first player. The ladder, snake and star coroutines update playerCell only when
	/// the moved object's name is "__player_1".
	/// </summary>
	public GameObject player_1;
	/// <summary>
	/// Second bean, moved by code in single mode. Its cell is updated only when its object name is
	/// "__AI".
	/// </summary>
	public GameObject AI;
	/// <summary>
	/// Index 1 is used in single mode and index 0 otherwise, so at least two textures are needed.
	/// </summary>
	public Texture2D[] AITextures;
	/// <summary>
	/// touchManager starts a roll only when its raycast hits an object named "Dice" (first player)
	/// or "Dice_2" (second player).
	/// </summary>
	public GameObject dice;
	public GameObject dice_2;
	/// <summary>
	/// Face materials. adjustDiceFace reads index face - 1, and randomizeDice picks 0..5, so six
	/// entries are needed, where entry i shows face i + 1.
	/// </summary>
	public Material[] diceMats;
	public GameObject winPlane;
	public GameObject winPlaneText;
	/// <summary>
	/// Prefabs picked at random, five at a time, by gameIsFinished.
	/// </summary>
	public GameObject[] fireWorks;

	/// <summary>
	/// Spawned above a star cell by starCellFortune before the bean is moved by the drawn amount.
	/// </summary>
	public GameObject starPrizeObject;
	/// <summary>
	/// Parallel to snakeWithElectricityCells. biteBySnake turns on entry k's AnimatedTextureUV
	/// while a bean slides down from cell snakeWithElectricityCells[k].
	/// </summary>
	public GameObject[] snakeWithElectricity;
	private int[] snakeWithElectricityCells;

	public GameObject backgroundPlane;
	/// <summary>
	/// Indexed by the same PlayerPrefs "bgIndex" that picks the board layout in Awake.
	/// </summary>
	public Texture2D[] backgroundTexture;

	public GameObject GUI_P1;
	public GameObject GUI_AI;
	/// <summary>
	/// roundTurnManager moves this between two local positions to mark whose turn it is.
	/// </summary>
	public GameObject GUI_Circle;
	Vector3 GUI_CircleOffset = new Vector3(0, 0, -0.31f);

	/// <summary>
	/// Cell n lives at index n - 1. interpretTo reads the positions from here, and
	/// highlightTargetCell toggles the renderers, so 100 entries are needed.
	/// </summary>
	public GameObject[] dummyPositions; // Predefined positions to move players

	/// <summary>
	/// Moved into place by Awake for the chosen layout. Entries past that layout's count keep their
	/// scene positions.
	/// </summary>
	public GameObject[] ladderGO;
	public GameObject[] snakeGO;
	public GameObject[] starGO;

	/// <summary>
	/// Awake shows this icon only for layout index 2.
	/// </summary>
	public GameObject heartIcon;

	/// <summary>
	/// Odd values give the first player's turn and even values the second player's. changeTurn and
	/// the overshoot paths add one to it.
	/// </summary>
	[System.NonSerialized]
	public static
	int round;

	/// <summary>
	/// Set only by roundTurnManager, and always the opposite of enemysTurn. Read by touchManager
	/// and adjustDiceFace.
	/// </summary>
	[System.NonSerialized]
	public static
	bool playersTurn;

	[System.NonSerialized]
	public static
	bool enemysTurn;

	/// <summary>
	/// True while a turn waits for a roll. A roll clears it, and changeTurn or an overshoot sets it
	/// again, so taps made while a bean is moving are ignored.
	/// </summary>
	[System.NonSerialized]
	public static
	bool gameIsIdle;

	/// <summary>
	/// Starts at 1 so that adjustDiceFace reads diceMats[0] and not index -1 before the first roll.
	/// </summary>
	[System.NonSerialized]
	public static
	int playerDice;

	[System.NonSerialized]
	public static
	int AIDice;

	/// <summary>
	/// Cell from 1 to 100. It is set to the target before the animation runs, so checkTarget always
	/// sees where the bean is heading.
	/// </summary>
	[System.NonSerialized]
	public static
	int playerCell;

	[System.NonSerialized]
	public static
	int AICell;

	/// <summary>
	/// Set after a six in two-player play. touchManager then accepts a roll even though gameIsIdle
	/// is still false, and the roll clears it.
	/// </summary>
	[System.NonSerialized]
	public static
	bool sixPrizeFlag;

	/// <summary>
	/// Set when a bean reaches cell 100. Update then stops calling touchManager.
	/// </summary>
	[System.NonSerialized]
	public static
	bool gameIsCompleted;

	/// <summary>
	/// From PlayerPrefs "manualMove". When set, each step of a human-controlled move waits for a
	/// frame where slideToMove is true.
	/// </summary>
	bool manualMove;

	public GameObject screenTextObject;
	/// <summary>
	/// Copied into screenTextObject's TextMesh every frame by showTexts.
	/// </summary>
	private string outputText;

	/// <summary>
	/// For each entry, x is the cell where a ladder or snake starts and y is the cell it ends on.
	/// The value is cast to int before use.
	/// </summary>
	private Vector2[] ladderCells;
	private Vector2[] snakeCells;

	private int[] starCells;

	/// <summary>
	/// From PlayerPrefs "singleMode". When true, the second bean's turns roll and move without any
	/// input.
	/// </summary>
	[System.NonSerialized]
	public static
	bool singleMode;

	public AudioClip diceRoll;
	public AudioClip snakeBite;
	public AudioClip ladderRide;
	public AudioClip starCell;
	public AudioClip starCellOk;
	public AudioClip starCellBad;
	public AudioClip winGame;
	public AudioClip loseGame;
	public AudioClip swipeSfx;

	/// <summary>
	/// These sizes set the cell arrays of the chosen layout. The matching GameObject arrays must
	/// have at least as many entries.
	/// </summary>
	int totalLadders;
	int totalSnakes;
	int totalStars;

	/// <summary>
	/// Moved to the point under a new touch, at height 1, by renderSlideTrail.
	/// </summary>
	public GameObject slideTrailRenderer;
	public GameObject bubbleSplash;

	Ray ray;
	/// <summary>
	/// Keeps the splash to one per touch. It is set again on any frame with neither a touch
	/// beginning nor a mouse release.
	/// </summary>
	bool bubbleFlag = true;
	
	/// <summary>
	/// True only on frames where a touch begins or the left mouse button is released. The
	/// manual-move coroutines poll it.
	/// </summary>
	[System.NonSerialized]
	public static
	bool slideToMove;

	/// <summary>
	/// Seconds between random faces. 15 faces × 0.05 s gives about 0.75 s of tumbling before the
	/// real roll.
	/// </summary>
	float delay = 0.05f;

	float distanceBetweenBeans;

	/// <summary>
	/// Statics keep their values across scene loads, so every shared flag and counter is reset here
	/// before the first Start runs.
	/// </summary>
	void Awake ()
	{
		round = 1;
		outputText = "Start...";

		gameIsIdle = true;
		playerDice = 1;
		AIDice = 1;

		playerCell = 1;
		AICell = 1;

		sixPrizeFlag = false;

		gameIsCompleted = false;

		Application.targetFrameRate = 60;

		GUI_Circle.transform.localPosition = new Vector3 (-0.06f, -0.1f, -0.78f); // Set initial GUI position to active and wide position

		// GetInt returns 0 for a missing key, so the game defaults to two-player mode.
		if (PlayerPrefs.GetInt ("singleMode") == 1)
			
		{
			singleMode = true;
		} else {
			singleMode = false;
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		heartIcon.SetActive(false);
		
		// A missing key gives 0, which is the first layout. The texture is looked up before the
		// switch, so an index outside backgroundTexture throws here.
		int _bgIndex = PlayerPrefs.GetInt ("bgIndex");

		backgroundPlane.GetComponent<Renderer> ().material.mainTexture = backgroundTexture[_bgIndex];

		switch (_bgIndex) 
		{

		case 0: //Ground River
			
			// Each layout case fills the same arrays. checkTarget only reads ladderCells,
			// snakeCells and starCells, so the GameObject positions are for display only.
			totalLadders = 5;
			totalSnakes = 5;
			totalStars = 4;

			ladderCells = new Vector2 [totalLadders];
			// For example, landing exactly on cell 6 makes riseByLadder carry the bean up to cell
			// 27.
			ladderCells[0] = new Vector2(6, 27);
			ladderCells[1] = new Vector2(17, 39);
			ladderCells[2] = new Vector2(36, 55);
			ladderCells[3] = new Vector2(57, 77);
			ladderCells[4] = new Vector2(89, 93);
			
			ladderGO[0].transform.position = new Vector3 (0.74f, 0.03f, -1.87f);
			ladderGO[1].transform.position = new Vector3 (-1.77f, 0.02f, -0.87f);
			ladderGO[2].transform.position = new Vector3 (0.13f, 0.03f, 0.79f);
			ladderGO[3].transform.position = new Vector3 (-0.99f, 0.03f, 2.67f);
			ladderGO[4].transform.position = new Vector3 (2.21f, 0.03f, 5.05f);

			snakeCells = new Vector2 [totalSnakes];
			// The x value is the head. Landing on 29 makes biteBySnake slide the bean down to 16.
			snakeCells[0] = new Vector2(29, 16);
			snakeCells[1] = new Vector2(45, 19);
			snakeCells[2] = new Vector2(73, 54);
			snakeCells[3] = new Vector2(79, 62);
			snakeCells[4] = new Vector2(99, 76);

			snakeGO[0].transform.position = new Vector3 (1.14f, 0.03f, -0.72f);
			snakeGO[1].transform.position = new Vector3 (-1.45f, 0.03f, -0.41f);
			snakeGO[2].transform.position = new Vector3 (-1.77f, 0.03f, 4.55f);
			snakeGO[3].transform.position = new Vector3 (-2.58f, 0.03f, 3.24f);
			snakeGO[4].transform.position = new Vector3 (2.01f, 0.03f, 2.71f);

			starCells = new int [totalStars];
			starCells[0] = 8;
			starCells[1] = 25;
			starCells[2] = 58;
			starCells[3] = 96;

			starGO[0].transform.position = new Vector3 (1.81f, 0.03f, -2.72f);
			starGO[1].transform.position = new Vector3 (-0.3f, 0.03f, -0.95f);
			starGO[2].transform.position = new Vector3 (-1.73f, 0.03f, 1.82f);
			starGO[3].transform.position = new Vector3 (-0.32f, 0.03f, 5.47f);

			// These match the heads of snakeCells[1] and snakeCells[4], because biteBySnake
			// compares a snake's start cell with these values.
			snakeWithElectricityCells = new int [2];

			snakeWithElectricityCells[0] = 45;
			snakeWithElectricityCells[1] = 99;

			break;

		case 1: // Ground Tree

			totalLadders = 5;
			totalSnakes = 5;
			totalStars = 4;
			
			ladderCells = new Vector2 [totalLadders];
			ladderCells[0] = new Vector2(22, 43);
			ladderCells[1] = new Vector2(32, 54);
			ladderCells[2] = new Vector2(59, 78);
			ladderCells[3] = new Vector2(74, 94);
			// This ladder is listed out of cell order. checkTarget scans the whole array, so order
			// only matters if two entries share a start cell.
			ladderCells[4] = new Vector2(6, 16);
			
			ladderGO[0].transform.position = new Vector3 (-2.03f, 0.03f, -0.04f);
			ladderGO[1].transform.position = new Vector3 (1.77f, 0.02f, 0.94f);
			ladderGO[2].transform.position = new Vector3 (-2.03f, 0.03f, 2.81f);
			ladderGO[3].transform.position = new Vector3 (1.08f, 0.03f, 4.57f);
			ladderGO[4].transform.position = new Vector3 (0.04f, 0.03f, -2.35f);

			snakeCells = new Vector2 [totalSnakes];
			snakeCells[0] = new Vector2(14, 3);
			snakeCells[1] = new Vector2(70, 34);
			snakeCells[2] = new Vector2(64, 47);
			snakeCells[3] = new Vector2(89, 72);
			snakeCells[4] = new Vector2(98, 79);

			snakeGO[0].transform.position = new Vector3 (-0.18f, 0.03f, -1.74f);
			snakeGO[1].transform.position = new Vector3 (2.28f, 0.03f, 1.42f);
			snakeGO[2].transform.position = new Vector3 (-0.34f, 0.03f, 1.89f);
			snakeGO[3].transform.position = new Vector3 (2.32f, 0.03f, 4.15f);
			snakeGO[4].transform.position = new Vector3 (-1.5f, 0.03f, 4.58f);

			starCells = new int [totalStars];
			starCells[0] = 11;
			starCells[1] = 35;
			starCells[2] = 67;
			starCells[3] = 82;

			starGO[0].transform.position = new Vector3 (3.18f, 0.03f, -1.82f);
			starGO[1].transform.position = new Vector3 (0.39f, 0.03f, 0f);
			starGO[2].transform.position = new Vector3 (1.07f, 0.03f, 2.78f);
			starGO[3].transform.position = new Vector3 (-2.45f, 0.03f, 4.56f);

			snakeWithElectricityCells = new int [2];

			snakeWithElectricityCells[0] = 70;
			snakeWithElectricityCells[1] = 64;
			
			break;

		case 2: // Ground Mouse

			totalLadders = 5;
			totalSnakes = 5;
			totalStars = 4;
			
			ladderCells = new Vector2 [totalLadders];
			ladderCells[0] = new Vector2(9, 30);
			ladderCells[1] = new Vector2(26, 44);
			ladderCells[2] = new Vector2(41, 62);
			ladderCells[3] = new Vector2(54, 74);
			ladderCells[4] = new Vector2(76, 84);
			
			ladderGO[0].transform.position = new Vector3 (2.89f, 0.03f, -1.73f);
			ladderGO[1].transform.position = new Vector3 (-0.35f, 0.02f, 0f);
			ladderGO[2].transform.position = new Vector3 (-2.81f, 0.03f, 1.86f);
			ladderGO[3].transform.position = new Vector3 (1.11f, 0.02f, 2.68f);
			ladderGO[4].transform.position = new Vector3 (-0.77f, 0.03f, 4.15f);

			snakeCells = new Vector2 [totalSnakes];
			snakeCells[0] = new Vector2(52, 45);
			snakeCells[1] = new Vector2(32, 6);
			snakeCells[2] = new Vector2(39, 16);
			snakeCells[3] = new Vector2(99, 82);
			snakeCells[4] = new Vector2(96, 77);

			snakeGO[0].transform.position = new Vector3 (1.15f, 0.03f, 1.87f);
			snakeGO[1].transform.position = new Vector3 (1.48f, 0.03f, -1.28f);
			snakeGO[2].transform.position = new Vector3 (-1.75f, 0.03f, -0.96f);
			snakeGO[3].transform.position = new Vector3 (-2.59f, 0.03f, 5.03f);
			snakeGO[4].transform.position = new Vector3 (-0.09f, 0.02f, 4.59f);

			starCells = new int [totalStars];
			starCells[0] = 18;
			starCells[1] = 7;
			starCells[2] = 56;
			starCells[3] = 93;

			starGO[0].transform.position = new Vector3 (-1.71f, 0.03f, -1.85f);
			starGO[1].transform.position = new Vector3 (1.1f, 0.03f, -2.72f);
			starGO[2].transform.position = new Vector3 (-0.32f, 0.03f, 1.84f);
			starGO[3].transform.position = new Vector3 (1.8f, 0.03f, 5.44f);

			snakeWithElectricityCells = new int [2];

			snakeWithElectricityCells[0] = 32;
			snakeWithElectricityCells[1] = 39;

			// This is the only layout that shows the heart icon.
			heartIcon.SetActive(true);
			
			break;

		case 3: // Ground Cat
						
			totalLadders = 5;
			// Six snakes here, so snakeGO needs at least six entries.
			totalSnakes = 6;
			totalStars = 4;
			
			ladderCells = new Vector2 [totalLadders];
			ladderCells[0] = new Vector2(3, 24);
			ladderCells[1] = new Vector2(13, 35);
			ladderCells[2] = new Vector2(38, 57);
			ladderCells[3] = new Vector2(55, 75);
			ladderCells[4] = new Vector2(85, 97);
			
			ladderGO[0].transform.position = new Vector3 (-1.38f, 0.03f, -1.79f);
			ladderGO[1].transform.position = new Vector3 (1.03f, 0.02f, -0.92f);
			ladderGO[2].transform.position = new Vector3 (-1.35f, 0.03f, 0.87f);
			ladderGO[3].transform.position = new Vector3 (0.35f, 0.02f, 2.65f);
			ladderGO[4].transform.position = new Vector3 (-0.69f, 0.03f, 4.92f);

			snakeCells = new Vector2 [totalSnakes];
			snakeCells[0] = new Vector2(15, 2);
			snakeCells[1] = new Vector2(64, 40);
			snakeCells[2] = new Vector2(54, 31);
			snakeCells[3] = new Vector2(89, 72);
			snakeCells[4] = new Vector2(95, 76);
			snakeCells[5] = new Vector2(99, 77);

			snakeGO[0].transform.position = new Vector3 (-0.92f, 0.03f, -1.66f);
			snakeGO[1].transform.position = new Vector3 (-2.07f, 0.03f, 1.49f);
			snakeGO[2].transform.position = new Vector3 (1.78f, 0.03f, 0.94f);
			snakeGO[3].transform.position = new Vector3 (2.27f, 0.03f, 4.19f);
			snakeGO[4].transform.position = new Vector3 (0.62f, 0.02f, 4.55f);
			snakeGO[5].transform.position = new Vector3 (-2.27f, 0.02f, 4.58f);

			starCells = new int [totalStars];
			starCells[0] = 16;
			starCells[1] = 32;
			starCells[2] = 62;
			starCells[3] = 93;

			starGO[0].transform.position = new Vector3 (-0.33f, 0.03f, -1.88f);
			starGO[1].transform.position = new Vector3 (2.52f, 0.03f, -0.05f);
			starGO[2].transform.position = new Vector3 (-2.41f, 0.03f, 2.73f);
			starGO[3].transform.position = new Vector3 (1.8f, 0.03f, 5.47f);

			snakeWithElectricityCells = new int [2];
			snakeWithElectricityCells[0] = 64;
			snakeWithElectricityCells[1] = 54;
			
			break;

		case 4: // Ground Mermaid

			totalLadders = 5;
			// This layout has seven snakes and nine stars, so snakeGO and starGO need at least 7
			// and 9 entries. Its longest drop is 99 → 23.
			totalSnakes = 7;
			totalStars = 9;
			
			ladderCells = new Vector2 [totalLadders];
			ladderCells[0] = new Vector2(3, 24);
			ladderCells[1] = new Vector2(28, 46);
			ladderCells[2] = new Vector2(40, 59);
			ladderCells[3] = new Vector2(66, 86);
			ladderCells[4] = new Vector2(56, 64);
			
			ladderGO[0].transform.position = new Vector3 (-1.33f, 0.03f, -1.79f);
			ladderGO[1].transform.position = new Vector3 (1.01f, 0.02f, 0.11f);
			ladderGO[2].transform.position = new Vector3 (-2.85f, 0.03f, 0.87f);
			ladderGO[3].transform.position = new Vector3 (0.35f, 0.02f, 3.62f);
			ladderGO[4].transform.position = new Vector3 (-0.66f, 0.03f, 2.27f);

			snakeCells = new Vector2 [totalSnakes];
			snakeCells[0] = new Vector2(90, 75);
			snakeCells[1] = new Vector2(32, 7);
			snakeCells[2] = new Vector2(22, 5);
			snakeCells[3] = new Vector2(96, 85);
			snakeCells[4] = new Vector2(76, 57);
			snakeCells[5] = new Vector2(68, 50);
			snakeCells[6] = new Vector2(99, 23);

			snakeGO[0].transform.position = new Vector3 (1.83f, 0.03f, 4.61f);
			snakeGO[1].transform.position = new Vector3 (1.82f, 0.03f, -1.28f);
			snakeGO[2].transform.position = new Vector3 (-1.77f, 0.03f, -1.78f);
			snakeGO[3].transform.position = new Vector3 (-0.51f, 0.03f, 5.09f);
			snakeGO[4].transform.position = new Vector3 (-0.16f, 0.02f, 2.71f);
			snakeGO[5].transform.position = new Vector3 (1.93f, 0.02f, 1.8f);
			snakeGO[6].transform.position = new Vector3 (-2.3f, 0.02f, 2.32f);

			starCells = new int [totalStars];
			starCells[0] = 8;
			starCells[1] = 16;
			starCells[2] = 27;
			starCells[3] = 36;
			starCells[4] = 48;
			starCells[5] = 58;
			starCells[6] = 73;
			starCells[7] = 83;
			starCells[8] = 92;

			starGO[0].transform.position = new Vector3 (1.79f, 0.03f, -2.7f);
			starGO[1].transform.position = new Vector3 (-0.32f, 0.03f, -1.83f);
			starGO[2].transform.position = new Vector3 (1.09f, 0.03f, -0.97f);
			starGO[3].transform.position = new Vector3 (-0.32f, 0.02f, -0.04f);
			starGO[4].transform.position = new Vector3 (1.82f, 0.02f, 0.85f);
			starGO[5].transform.position = new Vector3 (-1.75f, 0.02f, 1.81f);
			starGO[6].transform.position = new Vector3 (1.83f, 0.02f, 3.65f);
			starGO[7].transform.position = new Vector3 (-1.75f, 0.02f, 4.61f);
			starGO[8].transform.position = new Vector3 (2.55f, 0.02f, 5.46f);

			snakeWithElectricityCells = new int [2];

			snakeWithElectricityCells[0] = 32;
			snakeWithElectricityCells[1] = 22;
			
			break;

		default:
			break;
		}

		// In single mode the second player's texture is also applied to its GUI icon. In
		// two-player mode the icon keeps its scene texture.
		if (singleMode) 
		{
			AI.GetComponent<Renderer>().material.mainTexture = AITextures[1];
			GUI_AI.GetComponent<Renderer> ().material.mainTexture = AITextures[1];
		} else {
			AI.GetComponent<Renderer>().material.mainTexture = AITextures[0];
		}



		if (PlayerPrefs.GetInt ("manualMove") == 1) 
		{
			manualMove = true;
		} else {
			manualMove = false;
		}


	}//-- End Awake


	
	/// <summary>
	/// round is 1 after Awake, so the first call always gives the first player the turn.
	/// </summary>
	void Start () 
	{

		roundTurnManager();

	}//-- End Start

	
	/// <summary>
	/// Input is read only until the game ends. Text, bean spacing, dice faces and the trail still
	/// update every frame so the finish animation shows.
	/// </summary>
	void Update () 
	{
		if (!gameIsCompleted) 
		{
			touchManager ();

		}

		showTexts ();

		preventZfightOnSameCell ();

		adjustDiceFace ();

		renderSlideTrail();

	}//-- End Update

	/// <summary>
	/// On the frame a touch begins, this sets slideToMove, moves the trail to the touch point and
	/// spawns one splash. A mouse release sets slideToMove without moving the trail. Any other
	/// frame clears slideToMove and allows the next splash.
	/// </summary>
	public virtual  void renderSlideTrail ()
	{
	if (Input.touches.Length>0 && Input.touches[0].phase == TouchPhase.Began) {

		ray = Camera.main.ScreenPointToRay(Input.touches[0].position);

		if (bubbleFlag) 
		{

			// The splash is spawned only when the static gfxActivator.gfxActiveFlag is nonzero.
			// The flag is still cleared either way, so the splash is skipped for the whole touch.
			if (gfxActivator.gfxActiveFlag != 0)
			Instantiate( bubbleSplash, new Vector3 (ray.origin.x, 1, ray.origin.z), Quaternion.Euler(new Vector3(0, 180, 0)));

			bubbleFlag = false;

		}

		slideToMove = true;


			// These three steps set x, y and z one at a time. The end result is (ray.origin.x, 1,
			// ray.origin.z).
			slideTrailRenderer.transform.position = new Vector3 (ray.origin.x, slideTrailRenderer.transform.position.y, slideTrailRenderer.transform.position.z);
			slideTrailRenderer.transform.position = new Vector3 (slideTrailRenderer.transform.position.x, 1, slideTrailRenderer.transform.position.z);
			slideTrailRenderer.transform.position = new Vector3 (slideTrailRenderer.transform.position.x, slideTrailRenderer.transform.position.y, ray.origin.z);

		} else if (Input.GetMouseButtonUp(0)) {

			// A mouse release also counts as a slide, so a click advances a manual move where
			// there is no touch input.
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			slideToMove = true;

		} else {

			bubbleFlag = true;

			slideToMove = false;
		}
	}//-- End renderSlideTrail

	/// <summary>
	/// Only the dice of the side whose turn it is gets its face reset each frame. The other dice
	/// keeps the face it last showed.
	/// </summary>
	public virtual  void adjustDiceFace ()
	{

		if (playersTurn) {
			dice.GetComponent<Renderer>().material = diceMats[playerDice - 1];
		} else {
			dice_2.GetComponent<Renderer>().material = diceMats[AIDice - 1];
		}

	}//-- End adjustDiceFace
	
	/// <summary>
	/// The turn coroutines wait for this to finish, and they pick the real value only afterward.
	/// Random.Range(0, 6) on ints gives 0..5.
	/// </summary>
	public virtual  IEnumerator  randomizeDice ( GameObject _dice   ){

		int cnt = 0;


		while (cnt < 15) {

					_dice.GetComponent<Renderer>().material = diceMats[Random.Range(0, 6)];

				yield return new WaitForSeconds(delay);

					cnt++;
			   }

	}//-- End randomizeDice



	/// <summary>
	/// When the beans are within 0.1 units, the player's bean moves +0.075 on x and +0.18 on z, and
	/// the second bean moves −0.025 on x and −0.075 on z. The gap then grows to about (0.1, 0.255),
	/// roughly 0.27 units, so this fires only once per shared cell.
	/// </summary>
	public virtual  void preventZfightOnSameCell ()
	{

		distanceBetweenBeans = Vector3.Distance(player_1.transform.position, AI.transform.position);

		if (distanceBetweenBeans < 0.1f) {

				player_1.transform.position += new Vector3 (0, 0, 0.18f);
				player_1.transform.position += new Vector3 (0.075f, 0, 0);

				AI.transform.position -= new Vector3 (0, 0, 0.075f);
				AI.transform.position -= new Vector3 (0.025f, 0, 0);

				}

	}//-- End preventZfightOnSameCell

	/// <summary>
	/// The roll path is the same for both sides: a mouse release on your turn while idle or holding
	/// a six bonus, whose raycast hits the matching dice by name. sixPrizeFlag and gameIsIdle are
	/// cleared before the coroutine starts, so more clicks during the roll are ignored.
	/// </summary>
	public virtual  void touchManager (){

		if (   (Input.GetMouseButtonUp(0) && playersTurn && gameIsIdle)   ||   (Input.GetMouseButtonUp(0) && playersTurn && sixPrizeFlag)  ) {

			RaycastHit hit = new RaycastHit();

			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			// When nothing is hit, the empty name matches no case, so nothing happens.
			string _touchedObj = "";

			if (Physics.Raycast(ray, out hit)) {

				_touchedObj = hit.transform.gameObject.name;

			}//-- End hit

	
			switch (_touchedObj) 
			{

				case "Dice":

				playSFX(diceRoll);
				
				sixPrizeFlag = false;

				gameIsIdle = false;

				StartCoroutine ( manageUsersTurn() );

				break;

				}//-- End switch




		}//-- End  Input.GetMouseButtonUp(0)


		// Only in two-player mode. In single mode roundTurnManager starts the second side's turn
		// itself.
		if (   ( Input.GetMouseButtonUp(0) && enemysTurn && gameIsIdle  && !singleMode)   ||    (Input.GetMouseButtonUp(0) && enemysTurn && sixPrizeFlag && !singleMode)  ) {

			RaycastHit hit2 = new RaycastHit();
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit2)) {
				
				string _touchedObj = hit2.transform.gameObject.name;


					switch (_touchedObj) 
					{
					
						case "Dice_2":

						playSFX(diceRoll);
						
						sixPrizeFlag = false;
						
						gameIsIdle = false;
						
						StartCoroutine ( manageAITurn() );

						break;

					}//-- End switch

				}//-- End hit2
			
			
			
		}//-- End  Input.GetMouseButtonUp(0)

	}//-- End touchManager

	/// <summary>
	/// Rolls for the first player. A roll larger than the cells left forfeits the turn: at cell 97,
	/// a 4 is more than 3, so the text says so and the turn passes after 1 s. Otherwise the target
	/// cell is stored and the move coroutine started here ends in checkTarget.
	/// </summary>
	public virtual  IEnumerator manageUsersTurn (){

		outputText = LanguageManager.Translate("LANG_ROLL_WAIT");
		
		yield return StartCoroutine( randomizeDice(dice) );
		
		// Random.Range on ints leaves out the upper bound, so this gives 1..6.
		playerDice = Random.Range (1, 7);


		// A roll equal to cellRemained lands exactly on 100, which is the only winning cell.
		int cellRemained = 100 - playerCell;
		
		if (playerDice > cellRemained) 
		{
			
			outputText = LanguageManager.Translate("LANG_OOPS_OPEN") + playerDice + LanguageManager.Translate("LANG_BIG_CLOSE");
			
			yield return new WaitForSeconds(1.0f);
			
			gameIsIdle = true;
			
			round++;
			
			roundTurnManager();
			
			yield break;
			
		} else {

			if (playerDice == 6) {
					
				outputText = LanguageManager.Translate("LANG_WOW_OPEN") + playerDice + LanguageManager.Translate("LANG_WOW_CLOSE");
			
			} else { 
				
				outputText = LanguageManager.Translate("LANG_YOUGOT_OPEN") + playerDice + LanguageManager.Translate("LANG_YOUGOT_CLOSE");
			}
			
		}

		
		int currentCell = playerCell;
		int targetCell = currentCell + playerDice;
		
		// Stored before any animation, so checkTarget and later jumps work from the final cell and
		// not from the bean's position.
		playerCell = targetCell;
		
		highlightTargetCell (playerCell, true);
		
		
		
		// With manual move, startDelayedMove waits for the first slide. Without it, the bean steps
		// across on its own.
		if (manualMove) 
			
		{
		
			StartCoroutine (startDelayedMove (currentCell, targetCell));
		
		} else {
		
			
			StartCoroutine ( movePlayersBeanStepByStep(currentCell, targetCell) );

		}


	}//-- End manageUsersTurn

	/// <summary>
	/// Shows or hides the marker renderer of a cell. The cell must be 1..100, because it indexes
	/// dummyPositions at cell - 1.
	/// </summary>
	public virtual  void highlightTargetCell ( int _targetCell   ,   bool _action   ){

		if (_action) {

			dummyPositions [_targetCell - 1].GetComponent<Renderer> ().enabled = true;
		
		} else {
		
			dummyPositions [_targetCell - 1].GetComponent<Renderer> ().enabled = false;
		}

	}//-- End highlightTargetCell
	
	/// <summary>
	/// Waits for the first frame with slideToMove, then hands over to the manual stepper. t grows
	/// by deltaTime/3000, so it passes 1 only after about 3000 s of game time, and then the
	/// coroutine ends without moving.
	/// </summary>
	public virtual  IEnumerator startDelayedMove (   int _currentCell  ,  int _targetCell   ){

		float t = 0;

		while (t <= 1.0f) {
			
			t += Time.deltaTime / 3000;
			
			if (slideToMove) 
			{
				
				StartCoroutine (movePlayersBeanStepByStepManual(_currentCell, _targetCell));

				yield break;
			
			}


			yield return null;
		
		}

	}//-- End startDelayedMove

	/// <summary>
	/// Moves one cell per slide. Each step waits for a frame with slideToMove, then eases over
	/// about 0.5 s (t grows by deltaTime × 2). Going from 5 to 9 takes four steps. The first step
	/// starts at once because the slide that started this coroutine is still active on that frame.
	/// </summary>
	public virtual  IEnumerator movePlayersBeanStepByStepManual (   int _start   ,   int _end   ){

			int totalStep = _end - _start;
			int cnt = 0;
			
			while (cnt < totalStep) {
			
				while (!slideToMove)
					
				yield return null;
				
			float t = 0;
			
			while (t <= 1.0f) {
				
				t += Time.deltaTime * 2.0f;
				
				// x and z are eased separately while y is kept, so the bean keeps its height
				// between cells.
				player_1.transform.position = new Vector3 (Mathf.SmoothStep (interpretTo(_start + cnt).x   ,   interpretTo(_start + cnt + 1).x   ,   t), player_1.transform.position.y, player_1.transform.position.z);
				
				player_1.transform.position = new Vector3 (player_1.transform.position.x, player_1.transform.position.y, Mathf.SmoothStep (interpretTo(_start + cnt).z   ,   interpretTo(_start + cnt + 1).z   ,   t));
				
				yield return null;
				
			}
			
			cnt++;
			
		}

		// checkTarget runs only if the bean ends within 0.1 units of the target cell's position.
		if (Vector3.Distance(player_1.transform.position, interpretTo (_end)) < 0.1f) {
			
			checkTarget ("__player_1");
			
		}

	}//-- End movePlayersBeanStepByStepManual


	/// <summary>
	/// Same stepping as the manual version, without waiting for slides: about 0.5 s per cell, then
	/// the arrival check calls checkTarget.
	/// </summary>
	public virtual  IEnumerator movePlayersBeanStepByStep (   int _start   ,   int _end   ){

			int totalStep = _end - _start;
			int cnt = 0;
			
			while (cnt < totalStep) {
			
			float t = 0;
			
			while (t <= 1.0f) {
				
				t += Time.deltaTime * 2.0f;
				
				player_1.transform.position = new Vector3 (Mathf.SmoothStep (interpretTo(_start + cnt).x   ,   interpretTo(_start + cnt + 1).x   ,   t), player_1.transform.position.y, player_1.transform.position.z);
				
				player_1.transform.position = new Vector3 (player_1.transform.position.x, player_1.transform.position.y, Mathf.SmoothStep (interpretTo(_start + cnt).z   ,   interpretTo(_start + cnt + 1).z   ,   t));
				
				yield return null;
				
			}
			
			cnt++;
			
		}

		
		if (Vector3.Distance(player_1.transform.position, interpretTo (_end)) < 0.1f) {
				
				checkTarget ("__player_1");
				
			}

		
	}//-- End movePlayersBeanStepByStep


	/// <summary>
	/// Rolls for the second side, with the same overshoot rule as the first player. In single mode
	/// this is started by roundTurnManager, or by checkTarget after a six, and not by a tap.
	/// </summary>
	public virtual  IEnumerator manageAITurn (){


		if (singleMode) 
		{
			outputText = LanguageManager.Translate("LANG_AI_ROLL_WAIT");
			
		} else {
			
			outputText = LanguageManager.Translate("LANG_ROLL_WAIT");
			
		}


		// In two-player mode the tap in touchManager has already started this clip. playSFX does
		// not restart a clip that is still playing.
		playSFX(diceRoll);

		yield return StartCoroutine( randomizeDice(dice_2) );
		
		AIDice = Random.Range (1, 7);


		
		int cellRemained = 100 - AICell;
		
		if (AIDice > cellRemained) 
		{


			outputText = LanguageManager.Translate("LANG_OOPS_OPEN") + AIDice + LanguageManager.Translate("LANG_BIG_CLOSE");
			
			yield return new WaitForSeconds(1.0f);
			
			gameIsIdle = true;
			
			round++;
			
			roundTurnManager();
			
			yield break;
			
		} else {
			
			if (AIDice == 6) {

				
				if (singleMode) 
				{
					outputText = LanguageManager.Translate("LANG_AI_GOT_OPEN") + AIDice + LanguageManager.Translate("LANG_ROLL_AGAIN_CLOSE");
					
				} else {
					
					outputText = LanguageManager.Translate("LANG_SEC_PLAYER_GOT_N_OPEN") + AIDice + LanguageManager.Translate("LANG_ROLL_AGAIN_CLOSE");
					
				}

				
			} else { 
				
				if (singleMode) 
				{
					
					outputText = LanguageManager.Translate("LANG_AI_GOT_OPEN") + AIDice + " ";
					
				} else {
					
					outputText = LanguageManager.Translate("LANG_SEC_PLAYER_GOT_OPEN") + AIDice + " ";
				}

				
			}
			
		}

		
		int currentCell = AICell;
		int targetCell = currentCell + AIDice;
		
		AICell = targetCell;
		
		highlightTargetCell (AICell, true);
		
		// Single mode always moves the second bean on its own. In two-player mode it follows
		// manualMove like the first player.
		if (singleMode) 
		{
			
			StartCoroutine (moveAIBeanStepByStep (currentCell, targetCell));
			
		} else {
			
			if (manualMove) 
			{
				
				StartCoroutine (startAIDelayedMove (currentCell, targetCell));
				
			} else {
				
				StartCoroutine (moveAIBeanStepByStep (currentCell, targetCell));
				
			}
			
		}
		

	}//-- End manageAITurn

		
	/// <summary>
	/// Second player's version of startDelayedMove, with the same wait of about 3000 s before it
	/// gives up.
	/// </summary>
	public virtual  IEnumerator startAIDelayedMove (   int _currentCell  ,  int _targetCell   ){
		
		
		
		float t = 0;
		
		while (t <= 1.0f) {
			
			t += Time.deltaTime / 3000;
			
			if (slideToMove) 
			{
				
				StartCoroutine (moveAIBeanStepByStepManual(_currentCell, _targetCell));
				
				yield break;
				
			}
			
			
			yield return null;
			
		}
		
	}//-- End startAIDelayedMove
	
	/// <summary>
	/// Moves the second bean faster than the first player's auto move: t grows by deltaTime × 2.5,
	/// or about 0.4 s per cell.
	/// </summary>
	public virtual  IEnumerator moveAIBeanStepByStep (   int _start   ,   int _end   ){


		int totalStep = _end - _start;
		int cnt = 0;
		
		while (cnt < totalStep) {
			
			float t = 0;
			
			while (t <= 1.0f) {
				
				t += Time.deltaTime * 2.5f;
				
				AI.transform.position = new Vector3 (Mathf.SmoothStep (interpretTo (_start + cnt).x, interpretTo (_start + cnt + 1).x, t), AI.transform.position.y, AI.transform.position.z);
				
				AI.transform.position = new Vector3 (AI.transform.position.x, AI.transform.position.y, Mathf.SmoothStep (interpretTo (_start + cnt).z, interpretTo (_start + cnt + 1).z, t));
				
				yield return null;
				
			}
			
			cnt++;
			
		}
		
		if (Vector3.Distance (AI.transform.position, interpretTo (_end)) < 0.1f) 
		{
			
			checkTarget ("__AI");
			
		}


	}//-- End moveAIBeanStepByStep

	/// <summary>
	/// Second player's slide-driven stepper. Each cell waits for a fresh slide and then eases over
	/// about 0.5 s.
	/// </summary>
	public virtual  IEnumerator moveAIBeanStepByStepManual (   int _start   ,   int _end   ){
		
		int totalStep = _end - _start;
		int cnt = 0;
		
		while (cnt < totalStep) {
			
			while (!slideToMove)
				
				yield return null;
			
			float t = 0;
			
			while (t <= 1.0f) {
				
				t += Time.deltaTime * 2.0f;
				
				AI.transform.position = new Vector3 (Mathf.SmoothStep (interpretTo (_start + cnt).x   ,   interpretTo (_start + cnt + 1).x   ,   t), AI.transform.position.y, AI.transform.position.z);
				
				AI.transform.position = new Vector3 (AI.transform.position.x, AI.transform.position.y, Mathf.SmoothStep (interpretTo (_start + cnt).z   ,   interpretTo (_start + cnt + 1).z   ,   t));
				
				yield return null;
				
			}
			
			cnt++;
			
		}
		
		if (Vector3.Distance(AI.transform.position, interpretTo (_end)) < 0.1f) {
			
			checkTarget ("__AI");
			
		}
		
	}//-- End moveAIBeanStepByStepManual


	/// <summary>
	/// Resolves the cell a bean just reached. A win by either bean is checked first, then ladders,
	/// snakes and stars, taking the first match. Each check looks at both beans' cells whatever
	/// _gamer says, and the player's bean wins ties at the same index. A matched jump returns at
	/// once. Its coroutine calls this method again at the new cell, so a ladder ending on a snake
	/// head is handled in turn.
	/// </summary>
	public virtual  void checkTarget ( string _gamer   ){


		// Only exactly 100 wins, which the overshoot rule in the turn methods guarantees can be
		// reached but not passed.
		if (playerCell == 100) {
					
			gameIsCompleted = true;

			StartCoroutine (gameIsFinished("win") );

			highlightTargetCell (playerCell, false);
				
				} else if (AICell == 100) {
					
					gameIsCompleted = true;
					
					StartCoroutine ( gameIsFinished("lose") );
					highlightTargetCell (AICell, false);

					
				} else {
						
						// The highlight is cleared before the jump because the target cell shown
						// by the turn method no longer holds.
						for (int i=0; i < ladderCells.Length   ; i++ ) {
							
							//If Fall in Ladder
							if (playerCell == ladderCells[i].x) {
								
								highlightTargetCell (playerCell           ,false);
								
								StartCoroutine( riseByLadder( player_1     ,   ladderCells[i]) );
								
								return;
								
							}
							
							//If Fall in Ladder
							if (AICell == ladderCells[i].x) {
								
								highlightTargetCell (AICell           ,false);
								
								StartCoroutine( riseByLadder( AI     ,   ladderCells[i]) );
								
								return;
								
							}
							
						}//--   the End of ladder cells
						
						
						
						
						for (int i=0; i < snakeCells.Length   ; i++ ) {
							
							
							if (playerCell == snakeCells[i].x) {
								
								highlightTargetCell (playerCell           ,false);
								
								StartCoroutine( biteBySnake( player_1     ,   snakeCells[i]) );
								
								return;
								
							}
							
							
							if (AICell == snakeCells[i].x) {
								
								highlightTargetCell (AICell           ,false);
								
								StartCoroutine( biteBySnake( AI     ,   snakeCells[i]) );
								
								return;
								
							}
							
						}//--   the End of snakeCells
						
						
						
						
						
						for (int i=0; i < starCells.Length   ; i++ ) {

							
							if (playerCell == starCells[i]) {
							
							highlightTargetCell (playerCell           ,false);
							
							StartCoroutine( starCellFortune( player_1     ,   starCells[i]) );
							
							return;
							
							}
							
							if (AICell == starCells[i]) {
								
								highlightTargetCell (AICell           ,false);
								
								StartCoroutine( starCellFortune( AI     ,   starCells[i]) );
								
								return;
								
							}
							
						}//--   the End of starCells
						
					//-- IF player rolls 6, then player takes an extra turn
					switch (_gamer) 
					{
						
					// A six in single mode rolls again at once. In two-player mode, sixPrizeFlag
					// lets touchManager accept Dice_2 while gameIsIdle is still false. round is
					// not raised, so enemysTurn stays true.
					case "__AI":

						if (AIDice == 6) 
						{
							
							if (singleMode) 
							{
								
								highlightTargetCell (AICell, false);
								
								outputText = LanguageManager.Translate("LANG_AI_ROLL_AGAIN");
								
								StartCoroutine(manageAITurn());
								
							} else {
								
								highlightTargetCell (AICell, false);
								
								outputText = LanguageManager.Translate("LANG_SEC_PLAYER_TURN");
								
								sixPrizeFlag = true;
								
							}
							
							return;
						}
						
						
						
						break;
						
						
						
						
						
					case "__player_1":
						
						// playerDice still holds this turn's roll after any ladder, snake or star
						// chain, because those call back with the same _gamer. A six followed by a
						// ladder climb still earns the bonus.
						if (playerDice == 6) {
							
							highlightTargetCell (playerCell, false);
							
							outputText = LanguageManager.Translate("LANG_YOU_ROLL_AGAIN");
							
							sixPrizeFlag = true;
							
							return;
							
				}//-- End playerDice = 6
								
						break;
						
						
						
						case "__player_2" ://-- Not used!
						
						
						break;
						
						
						
				}//-- End switch checkTarget
						
						
						// Both markers are cleared, because only the mover's marker was shown, and
						// either cell may have been highlighted.
						highlightTargetCell (playerCell, false);

						highlightTargetCell (AICell, false);

						changeTurn();
			
			
						
				}//-- End ladder and snake check
		
			
			

	}//-- End checkTarget

	/// <summary>
	/// Ends a turn: allows rolls again, raises round by one, and lets roundTurnManager pick the
	/// side from the new parity.
	/// </summary>
	public virtual  void changeTurn (){
						
						gameIsIdle = true;
						
						round++;
						
						roundTurnManager();

	}//-- End changeTurn

	
	/// <summary>
	/// Draws a direction (0 forward, 1 backward) and a distance of 1..6, capped at 1..4 on cell 96.
	/// With the star cells of these layouts, results stay within 1..100: the highest is 96 + 4 =
	/// 100 and the lowest is 7 − 6 = 1. After 2.5 s the bean eases there over about 1.33 s, its
	/// cell is stored, and checkTarget runs again.
	/// </summary>
	public virtual  IEnumerator starCellFortune (   GameObject _gamer   ,   int _start   ){

		outputText = LanguageManager.Translate("LANG_WHAT_HAPPEN");

		playSFX(starCell);

		int attributeToApply = Random.Range(0,2);
		int attributePower = Random.Range(1, 7);
		if (_start == 96) {
			attributePower = Random.Range (1, 5);
		}

		// Spawned at height 1 over the star cell, facing the same way as the bubble splash.
		Instantiate(starPrizeObject, new Vector3 ( interpretTo (_start).x, 1, interpretTo (_start).z), Quaternion.Euler(new Vector3(0, 180, 0)));

		if (attributeToApply == 0) {
			// starPrize.point is a signed value: positive for forward, negative for backward.
			starPrize.point = attributePower;
		} else if (attributeToApply == 1) {
			starPrize.point = -attributePower;
		}

		yield return new WaitForSeconds(2.5f);

		switch (attributeToApply) 
		{
			
		case 0: // attribute is forward

				outputText = LanguageManager.Translate("LANG_MOVE_OPEN") + attributePower + LanguageManager.Translate("LANG_BLOCK_FORW_CLOSE");

				playSFX(starCellOk);
			
			
			float t = 0;
			
			while (t <= 1.0f) {
				
				// t grows by deltaTime × 0.75, so the slide takes about 1.33 s whatever the
				// distance.
				t += Time.deltaTime * 0.75f;
				
				_gamer.transform.position = new Vector3 (Mathf.SmoothStep (interpretTo (_start).x, interpretTo (_start + attributePower).x, t), _gamer.transform.position.y, _gamer.transform.position.z);
				
				_gamer.transform.position = new Vector3 (_gamer.transform.position.x, _gamer.transform.position.y, Mathf.SmoothStep (interpretTo (_start).z, interpretTo (_start + attributePower).z, t));
				
				yield return null;
				
			}

				if (Vector3.Distance(_gamer.transform.position, interpretTo (_start + attributePower)) < 0.1f) {
					
					// The cell is matched by object name, so a bean with any other name moves on
					// screen but keeps its old cell and does not call checkTarget.
					if (_gamer.name == "__AI")
					{
						
						AICell = _start + attributePower;
						
						checkTarget("__AI");
						
					} else if (_gamer.name == "__player_1") {
						
						playerCell = _start + attributePower;
						
						checkTarget("__player_1");
						
					}

				}//-- End Vector3.Distance


			break;
			
			
			
		case 1:  // attribute is backward

				outputText = LanguageManager.Translate("LANG_MOVE_OPEN") + attributePower + LanguageManager.Translate("LANG_BLOCK_BACK_CLOSE");

				playSFX(starCellBad);
			
			float t2 = 0;
			
			while (t2 <= 1.0f) {
				
				t2 += Time.deltaTime * 0.75f;
				
				_gamer.transform.position = new Vector3 (Mathf.SmoothStep (interpretTo (_start).x, interpretTo (_start - attributePower).x, t2), _gamer.transform.position.y, _gamer.transform.position.z);
				
				_gamer.transform.position = new Vector3 (_gamer.transform.position.x, _gamer.transform.position.y, Mathf.SmoothStep (interpretTo (_start).z, interpretTo (_start - attributePower).z, t2));
				
				yield return null;
				
			}
			
				if (Vector3.Distance(_gamer.transform.position, interpretTo (_start-attributePower)) < 0.1f) {
					
					if (_gamer.name == "__AI")
					{
						
						AICell = _start - attributePower;
						
						checkTarget("__AI");
						
					} else if (_gamer.name == "__player_1") {
						
						playerCell = _start - attributePower;
						
						checkTarget("__player_1");
						
					}
					
				}//-- End Vector3.Distance


			break;
			
			
			
	default:
			
			
			break;
			
	}//-- End switch


}//-- End starCellFortune

	/// <summary>
	/// Slides a bean straight from a ladder's start cell to its end cell over about 1.33 s. It then
	/// stores the end cell by object name and calls checkTarget, which can chain into a snake or
	/// star.
	/// </summary>
	public virtual  IEnumerator riseByLadder (   GameObject _gamer   ,   Vector2 _fromTo   ){

		int _from = (int) _fromTo.x;
		int _to = (int) _fromTo.y;

		outputText = LanguageManager.Translate("LANG_HIT_JACKPOT");

		playSFX(ladderRide);
	
			float t = 0;
			
			while (t <= 1.0f) {
					
					t += Time.deltaTime * 0.75f;
					
					_gamer.transform.position = new Vector3 (Mathf.SmoothStep (interpretTo (_from).x, interpretTo (_to).x, t), _gamer.transform.position.y, _gamer.transform.position.z);
					
					_gamer.transform.position = new Vector3 (_gamer.transform.position.x, _gamer.transform.position.y, Mathf.SmoothStep (interpretTo (_from).z, interpretTo (_to).z, t));
					
					yield return null;
			}


		if (Vector3.Distance(_gamer.transform.position, interpretTo (_to)) < 0.1f) {
			
			if (_gamer.name == "__AI")
			{
				
				AICell = _to;
				
				checkTarget("__AI");
				
			} else if (_gamer.name == "__player_1") {
				
				playerCell = _to;
				
				checkTarget("__player_1");
				
			}
			
		}//-- End Vector3.Distance



}//-- End riseByLadder

	/// <summary>
	/// Same straight slide as riseByLadder, but downward. If the snake's head matches an electric
	/// cell, that snake's texture animation is turned on every frame of the slide and turned off on
	/// arrival.
	/// </summary>
	public virtual  IEnumerator biteBySnake (   GameObject _gamer   ,   Vector2 _fromTo   ){
		
		int _from = (int) _fromTo.x;
		int _to = (int) _fromTo.y;

		outputText = LanguageManager.Translate("LANG_SNAKE_BITE");

		playSFX(snakeBite);
		

		
		float t = 0;
		
			while (t <= 1.0f) {
			
			t += Time.deltaTime * 0.75f;
			
			_gamer.transform.position = new Vector3 (Mathf.SmoothStep (interpretTo (_from).x, interpretTo (_to).x, t), _gamer.transform.position.y, _gamer.transform.position.z);
			
			_gamer.transform.position = new Vector3 (_gamer.transform.position.x, _gamer.transform.position.y, Mathf.SmoothStep (interpretTo (_from).z, interpretTo (_to).z, t));

				if (_from == snakeWithElectricityCells[0]) {
					snakeWithElectricity[0].GetComponent<AnimatedTextureUV>().enabled = true;
				}

				if (_from == snakeWithElectricityCells[1]) {
					snakeWithElectricity[1].GetComponent<AnimatedTextureUV>().enabled = true;
				}
			
			yield return null;
			}

		if (Vector3.Distance(_gamer.transform.position, interpretTo (_to)) < 0.1f) {

			if (_from == snakeWithElectricityCells[0]) {
				snakeWithElectricity[0].GetComponent<AnimatedTextureUV>().enabled = false;
				// Resetting the offset to (0, 0) stops the snake on the first frame of its texture
				// animation, not on the frame where it paused.
				snakeWithElectricity[0].GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, 0));
			}

			if (_from == snakeWithElectricityCells[1]) {
				snakeWithElectricity[1].GetComponent<AnimatedTextureUV>().enabled = false;
				snakeWithElectricity[1].GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, 0));
			}

			if (_gamer.name == "__AI")
			{
				
				AICell = _to;
				
				checkTarget("__AI");
				
			} else if (_gamer.name == "__player_1") {
				
				playerCell = _to;
				
				checkTarget("__player_1");
				
			}
			
		}//-- End Vector3.Distance

		

	}//-- End biteBySnake

	/// <summary>
	/// Called every frame, so any change to outputText shows on the next frame.
	/// </summary>
	public virtual  void showTexts (){

		screenTextObject.GetComponent<TextMesh>().text = outputText;

	}//-- End showTexts

	/// <summary>
	/// Gives the turn by parity: round 1 is the first player and round 2 the second side. The
	/// indicator circle moves to match. In single mode an even round starts manageAITurn right
	/// away, with no tap.
	/// </summary>
	public virtual  void roundTurnManager (){

		if (round % 2 == 1) {

			playersTurn = true;
			enemysTurn = false;
			GUI_Circle.transform.localPosition = new Vector3 (-0.06f, -0.1f, -0.78f);

			outputText = LanguageManager.Translate("LANG_FIRST_PLAYER_TRUN");
			 
		} else {
			
		playersTurn = false;
		enemysTurn = true;
		GUI_Circle.transform.localPosition = new Vector3 (-2.6f, -0.1f, -0.78f);
		
			if (singleMode) {
				
				outputText = LanguageManager.Translate("LANG_AI_TURN");
					StartCoroutine ( manageAITurn() );
			} else {
		
				outputText = LanguageManager.Translate("LANG_SEC_PLAYER_TURN");
			}
		}

	}//-- End  roundTurnManager

	/// <summary>
	/// Shows the end screen. The win plane eases to x = 0 over about 1 s. Lerp moves from its
	/// current x each frame and reaches 0 once t is at least 1. Then, for a first-player win or a
	/// two-player second-player win, five random fireworks spawn 0.3 s apart at y = 3, x in −3..3
	/// and z in −5..5.
	/// </summary>
	public virtual  IEnumerator gameIsFinished (   string _state   ){

		switch (_state) {
		
		case "win":

			outputText = LanguageManager.Translate("LANG_GAME_FINISHED");

				Camera.main.GetComponent<AudioSource>().enabled = false;

			playSFX(winGame);

				if (singleMode) {
				winPlaneText.GetComponent<TextMesh>().text = LanguageManager.Translate("LANG_AWESOME");
				
				} else {
			winPlaneText.GetComponent<TextMesh>().text = LanguageManager.Translate("LANG_FIRST_PLAYER_WON");
				}
			
			float t = 0;
			
			while (t < 1.0f) {
				
				t += Time.deltaTime * 1.0f;
				
				winPlane.transform.position = new Vector3 (Mathf.Lerp (winPlane.transform.position.x, 0, t), winPlane.transform.position.y, winPlane.transform.position.z);
								
				yield return null;
			}
			
			int cnt = 0;
			
			while (cnt < 5) {
				
				Instantiate (fireWorks [Random.Range (0, fireWorks.Length)], new Vector3 (Random.Range (-3.0f, 3.0f), 3, Random.Range (-5.0f, 5.0f)), transform.rotation);
				
				yield return new WaitForSeconds (0.3f);
				
				cnt++;
			}
			
			
			break;
			
		// A single-mode loss plays loseGame and shows no fireworks. In two-player mode this is the
		// second player's win, with the win sound and fireworks.
		case "lose":
			

			outputText = LanguageManager.Translate("LANG_GAME_FINISHED");

				if (singleMode) {
				
				winPlaneText.GetComponent<TextMesh>().text = LanguageManager.Translate("LANG_BETTER_LUCK");

					Camera.main.GetComponent<AudioSource>().enabled = false;

				playSFX(loseGame);

				} else {

					winPlaneText.GetComponent<TextMesh>().text = LanguageManager.Translate("LANG_SEC_PLAYER_WON");

					Camera.main.GetComponent<AudioSource>().enabled = false;
				
					playSFX(winGame);
				}


			float t2 = 0;
			
			while (t2 < 1.0f) {
				
				t2 += Time.deltaTime * 1.0f;
				
				winPlane.transform.position = new Vector3 (Mathf.Lerp (winPlane.transform.position.x, 0, t2), winPlane.transform.position.y, winPlane.transform.position.z);
				
				yield return null;
			}

				if (!singleMode) 
				{

					int cnt2 = 0;
					while (cnt2 < 5) {
						
						Instantiate (fireWorks [Random.Range (0, fireWorks.Length)], new Vector3 (Random.Range (-3.0f, 3.0f), 3, Random.Range (-5.0f, 5.0f)), transform.rotation);
						
						yield return new WaitForSeconds (0.3f);
						
						cnt2++;
					}

				}
			
			
			
			break;
		}

	}//-- End gameIsFinished


	/// <summary>
	/// The clip is always assigned, but Play is called only when the source is idle.
	/// </summary>
	public virtual  void playSFX (   AudioClip _sfx   ){
		
		GetComponent<AudioSource>().clip = _sfx;
		
		if (!GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Maps cell n to dummyPositions[n - 1], reading the transform at call time. Any number outside
	/// 1..100 returns Vector3.zero, so callers must keep cell numbers in range.
	/// </summary>
	public virtual Vector3 interpretTo (   int _cellNumber   ){

		Vector3 _to;

		switch (_cellNumber) {

		case 1 : _to = dummyPositions [0].transform.position; break;
		case 2 : _to = dummyPositions [1].transform.position; break;
		case 3 : _to = dummyPositions [2].transform.position; break;
		case 4 : _to = dummyPositions [3].transform.position; break;
		case 5 : _to = dummyPositions [4].transform.position; break;

		case 6 : _to = dummyPositions [5].transform.position; break;
		case 7 : _to = dummyPositions [6].transform.position; break;
		case 8 : _to = dummyPositions [7].transform.position; break;
		case 9 : _to = dummyPositions [8].transform.position; break;
		case 10 : _to = dummyPositions [9].transform.position; break;

		case 11 : _to = dummyPositions [10].transform.position; break;
		case 12 : _to = dummyPositions [11].transform.position; break;
		case 13 : _to = dummyPositions [12].transform.position; break;
		case 14 : _to = dummyPositions [13].transform.position; break;
		case 15 : _to = dummyPositions [14].transform.position; break;

		case 16 : _to = dummyPositions [15].transform.position; break;
		case 17 : _to = dummyPositions [16].transform.position; break;
		case 18 : _to = dummyPositions [17].transform.position; break;
		case 19 : _to = dummyPositions [18].transform.position; break;
		case 20 : _to = dummyPositions [19].transform.position; break;

		case 21 : _to = dummyPositions [20].transform.position; break;
		case 22 : _to = dummyPositions [21].transform.position; break;
		case 23 : _to = dummyPositions [22].transform.position; break;
		case 24 : _to = dummyPositions [23].transform.position; break;
		case 25 : _to = dummyPositions [24].transform.position; break;

		case 26 : _to = dummyPositions [25].transform.position; break;
		case 27 : _to = dummyPositions [26].transform.position; break;
		case 28 : _to = dummyPositions [27].transform.position; break;
		case 29 : _to = dummyPositions [28].transform.position; break;
		case 30 : _to = dummyPositions [29].transform.position; break;

		case 31 : _to = dummyPositions [30].transform.position; break;
		case 32 : _to = dummyPositions [31].transform.position; break;
		case 33 : _to = dummyPositions [32].transform.position; break;
		case 34 : _to = dummyPositions [33].transform.position; break;
		case 35 : _to = dummyPositions [34].transform.position; break;

		case 36 : _to = dummyPositions [35].transform.position; break;
		case 37 : _to = dummyPositions [36].transform.position; break;
		case 38 : _to = dummyPositions [37].transform.position; break;
		case 39 : _to = dummyPositions [38].transform.position; break;
		case 40 : _to = dummyPositions [39].transform.position; break;

		case 41 : _to = dummyPositions [40].transform.position; break;
		case 42 : _to = dummyPositions [41].transform.position; break;
		case 43 : _to = dummyPositions [42].transform.position; break;
		case 44 : _to = dummyPositions [43].transform.position; break;
		case 45 : _to = dummyPositions [44].transform.position; break;

		case 46 : _to = dummyPositions [45].transform.position; break;
		case 47 : _to = dummyPositions [46].transform.position; break;
		case 48 : _to = dummyPositions [47].transform.position; break;
		case 49 : _to = dummyPositions [48].transform.position; break;
		case 50 : _to = dummyPositions [49].transform.position; break;

		case 51 : _to = dummyPositions [50].transform.position; break;
		case 52 : _to = dummyPositions [51].transform.position; break;
		case 53 : _to = dummyPositions [52].transform.position; break;
		case 54 : _to = dummyPositions [53].transform.position; break;
		case 55 : _to = dummyPositions [54].transform.position; break;

		case 56 : _to = dummyPositions [55].transform.position; break;
		case 57 : _to = dummyPositions [56].transform.position; break;
		case 58 : _to = dummyPositions [57].transform.position; break;
		case 59 : _to = dummyPositions [58].transform.position; break;
		case 60 : _to = dummyPositions [59].transform.position; break;

		case 61 : _to = dummyPositions [60].transform.position; break;
		case 62 : _to = dummyPositions [61].transform.position; break;
		case 63 : _to = dummyPositions [62].transform.position; break;
		case 64 : _to = dummyPositions [63].transform.position; break;
		case 65 : _to = dummyPositions [64].transform.position; break;

		case 66 : _to = dummyPositions [65].transform.position; break;
		case 67 : _to = dummyPositions [66].transform.position; break;
		case 68 : _to = dummyPositions [67].transform.position; break;
		case 69 : _to = dummyPositions [68].transform.position; break;
		case 70 : _to = dummyPositions [69].transform.position; break;

		case 71 : _to = dummyPositions [70].transform.position; break;
		case 72 : _to = dummyPositions [71].transform.position; break;
		case 73 : _to = dummyPositions [72].transform.position; break;
		case 74 : _to = dummyPositions [73].transform.position; break;
		case 75 : _to = dummyPositions [74].transform.position; break;

		case 76 : _to = dummyPositions [75].transform.position; break;
		case 77 : _to = dummyPositions [76].transform.position; break;
		case 78 : _to = dummyPositions [77].transform.position; break;
		case 79 : _to = dummyPositions [78].transform.position; break;
		case 80 : _to = dummyPositions [79].transform.position; break;

		case 81 : _to = dummyPositions [80].transform.position; break;
		case 82 : _to = dummyPositions [81].transform.position; break;
		case 83 : _to = dummyPositions [82].transform.position; break;
		case 84 : _to = dummyPositions [83].transform.position; break;
		case 85 : _to = dummyPositions [84].transform.position; break;

		case 86 : _to = dummyPositions [85].transform.position; break;
		case 87 : _to = dummyPositions [86].transform.position; break;
		case 88 : _to = dummyPositions [87].transform.position; break;
		case 89 : _to = dummyPositions [88].transform.position; break;
		case 90 : _to = dummyPositions [89].transform.position; break;

		case 91 : _to = dummyPositions [90].transform.position; break;
		case 92 : _to = dummyPositions [91].transform.position; break;
		case 93 : _to = dummyPositions [92].transform.position; break;
		case 94 : _to = dummyPositions [93].transform.position; break;
		case 95 : _to = dummyPositions [94].transform.position; break;

		case 96 : _to = dummyPositions [95].transform.position; break;
		case 97 : _to = dummyPositions [96].transform.position; break;
		case 98 : _to = dummyPositions [97].transform.position; break;
		case 99 : _to = dummyPositions [98].transform.position; break;
		case 100 : _to = dummyPositions [99].transform.position; break;

		default : _to = new Vector3 (); break;

		}

		return _to;

	}//-- End interpretTo

}//-- End program
