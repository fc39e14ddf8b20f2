/*
 * Plays the scene from Scenes.BuildGame through the stub engine and checks the game's rules by
 * piece positions, cell and round counters, screen text and which objects exist. Each test first
 * calls Build, then drives play with taps and runs of frames at 60 per second. NextRolls fixes the
 * dice in advance by searching for a Random seed that yields the wanted rolls. Cells, round and
 * the finished flag are static on GlobalGameManager, so the helpers set and read them there,
 * beside the pieces' positions.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Each test builds the game scene that example/ builds and plays it with taps and frames.
public class GameTests
{
	GlobalGameManager game;

	/// <summary>
	/// PlayerPrefs is static, so it is cleared first, or settings from an earlier Build would carry
	/// over. The one Step then runs every behaviour's Awake and Start, so the layout exists before
	/// a test looks.
	/// </summary>
	void Build(params string[] settings)
	{
		PlayerPrefs.DeleteAll();
		game = Scenes.BuildGame(settings);
		Engine.Step();
	}

	// Seeds Random so that the next rolls, each after the die's 15 flickers, are these.
	static void NextRolls(params int[] rolls)
	{
		// Each roll uses 15 Range(0, 6) draws and then one Range(1, 7), so for rolls 3, 2 a seed
		// fits when its 16th draw is 3 and its 32nd is 2. The generator is seeded again with the
		// seed found, so the game draws that same sequence. A roll outside 1..6 never fits, and
		// the search never returns.
		for (int seed = 0; ; seed++)
		{
			Random.InitState(seed);
			bool fits = true;
			foreach (int roll in rolls)
			{
				for (int flicker = 0; flicker < 15; flicker++)
					Random.Range(0, 6);
				fits &= Random.Range(1, 7) == roll;
			}
			Random.InitState(seed);
			if (fits)
				return;
		}
	}

	// Player 1 stands on the cell and taps the die, which will roll these.
	void RollFrom(int cell, params int[] rolls)
	{
		// The static cell and the piece's position are set together through interpretTo, since the
		// asserts check that both agree.
		GlobalGameManager.playerCell = cell;
		game.player_1.transform.position = game.interpretTo(cell);
		NextRolls(rolls);
		Tap(game.dice);
	}

	void PlaceSecond(int cell)
	{
		GlobalGameManager.AICell = cell;
		game.AI.transform.position = game.interpretTo(cell);
	}

	static void Tap(GameObject target)
	{
		// Board x and z are handed in as the screen point, which the stub camera maps back to the
		// same board x and z, so the tap lands on the object.
		Engine.Tap(new Vector2(target.transform.position.x, target.transform.position.z));
	}

	static void Run(float seconds, System.Action eachFrame = null)
	{
		// The frame count is seconds * 60 rounded up: Run(3.5f) steps 210 frames.
		for (int frame = 0; frame < seconds * 60; frame++)
		{
			Engine.Step();
			if (eachFrame != null)
				eachFrame();
		}
	}

	string ScreenText()
	{
		return game.screenTextObject.GetComponent<TextMesh>().text;
	}

	Texture2D TextureOf(GameObject gameObject)
	{
		// Reading material gives the renderer its own copy, but the copy keeps the same
		// mainTexture, so Assert.Same still compares the texture assets.
		return gameObject.GetComponent<Renderer>().material.mainTexture;
	}

	bool StandsOn(GameObject piece, int cell)
	{
		return Vector3.Distance(piece.transform.position, game.interpretTo(cell)) < 0.001f;
	}

	void AssertOn(int cell, int round)
	{
		Assert.Equal(cell, GlobalGameManager.playerCell);
		Assert.True(StandsOn(game.player_1, cell));
		Assert.Equal(round, GlobalGameManager.round);
	}

	void AssertSecondOn(int cell, int round)
	{
		Assert.Equal(cell, GlobalGameManager.AICell);
		Assert.True(StandsOn(game.AI, cell));
		Assert.Equal(round, GlobalGameManager.round);
	}

	[Fact]
	public void LayoutAndModeComeFromTheSavedSettings()
	{
		Build("bgIndex=2", "singleMode=1");
		Assert.Same(game.backgroundTexture[2], TextureOf(game.backgroundPlane));
		Assert.True(game.heartIcon.activeSelf);
		Assert.Equal(new Vector3(2.89f, 0.03f, -1.73f), game.ladderGO[0].transform.position);
		Assert.Equal(new Vector3(-0.09f, 0.02f, 4.59f), game.snakeGO[4].transform.position);
		Assert.Equal(new Vector3(1.8f, 0.03f, 5.44f), game.starGO[3].transform.position);
		Assert.Same(game.AITextures[1], TextureOf(game.AI));
		Assert.Same(game.AITextures[1], TextureOf(game.GUI_AI));

		// The fresh Build has no settings, so every key reads 0: first background, first opponent
		// texture, no heart.
		Build();
		Assert.Same(game.backgroundTexture[0], TextureOf(game.backgroundPlane));
		Assert.False(game.heartIcon.activeSelf);
		Assert.Equal(new Vector3(0.74f, 0.03f, -1.87f), game.ladderGO[0].transform.position);
		Assert.Same(game.AITextures[0], TextureOf(game.AI));
	}

	[Fact]
	public void ATapOnTheDieRollsAndWalksThePieceCellByCell()
	{
		Build();
		// A tap at board point 0, 0 hits neither die.
		Engine.Tap(new Vector2(0, 0));
		Run(1);
		Assert.Equal(1, GlobalGameManager.round);
		Assert.Equal("Player 1's turn", ScreenText());

		RollFrom(1, 3);
		// A second tap while the die rolls; the asserts below still expect one roll of 3.
		Tap(game.dice);
		HashSet<string> faces = new HashSet<string>();
		HashSet<int> cellsPassed = new HashSet<int>();
		bool markerShown = false;
		Run(3.5f, () => {
			faces.Add(game.dice.GetComponent<Renderer>().sharedMaterial.name);
			for (int cell = 2; cell <= 4; cell++)
				if (StandsOn(game.player_1, cell))
					cellsPassed.Add(cell);
			markerShown |= game.dummyPositions[3].GetComponent<Renderer>().enabled;
		});
		Assert.True(faces.Count > 1);
		Assert.Equal("dice 3", game.dice.GetComponent<Renderer>().sharedMaterial.name);
		Assert.Equal(new HashSet<int> { 2, 3, 4 }, cellsPassed);
		Assert.True(markerShown);
		// dummyPositions[3] is cell 4's marker: shown at some frame while the piece walks, hidden
		// once it stops.
		Assert.False(game.dummyPositions[3].GetComponent<Renderer>().enabled);
		AssertOn(4, 2);
		Assert.Equal("Player 2's turn", ScreenText());
	}

	[Fact]
	public void TheLastCellTakesAnExactRollAndASixRollsAgain()
	{
		Build();
		// 97 + 4 = 101 is past cell 100, so the piece stays and the turn passes.
		RollFrom(97, 4);
		Run(1);
		Assert.Equal("Oops, 4 is too big!", ScreenText());
		Run(1);
		AssertOn(97, 2);

		Build();
		// 1 + 6 = 7 keeps the turn in round 1; 7 + 2 = 9 then ends it.
		RollFrom(1, 6, 2);
		Run(4);
		AssertOn(7, 1);
		Assert.Equal("Roll again!", ScreenText());
		Tap(game.dice);
		Run(3);
		AssertOn(9, 2);
	}

	[Fact]
	public void LaddersClimbSnakesBiteAndStarsMoveThePiece()
	{
		Build();
		// 3 + 3 = 6, which the test expects to carry the piece up to 27.
		RollFrom(3, 3);
		Run(3.5f);
		Assert.Equal("Jackpot! Up the ladder!", ScreenText());
		Run(2);
		AssertOn(27, 2);

		Build();
		// 26 + 3 = 29, which the test expects to bite it back to 16.
		RollFrom(26, 3);
		Run(5.5f);
		AssertOn(16, 2);
		Assert.False(game.snakeWithElectricity[0].GetComponent<AnimatedTextureUV>().enabled);

		Build();
		// 42 + 3 = 45 leads down to 19 by the electric snake, whose texture offset must change
		// while it animates and be back at 0, 0 after.
		RollFrom(42, 3);
		Renderer electric = game.snakeWithElectricity[0].GetComponent<Renderer>();
		HashSet<float> offsets = new HashSet<float>();
		Run(5.5f, () => {
			if (game.snakeWithElectricity[0].GetComponent<AnimatedTextureUV>().enabled)
				offsets.Add(electric.material.GetTextureOffset("_MainTex").x);
		});
		Assert.True(offsets.Count > 1);
		Assert.False(game.snakeWithElectricity[0].GetComponent<AnimatedTextureUV>().enabled);
		Assert.Equal(new Vector2(0, 0), electric.material.GetTextureOffset("_MainTex"));
		AssertOn(19, 2);

		Build();
		// 5 + 3 = 8 is a star cell; the piece must then reach 8 + starPrize.point and the prize
		// must be gone.
		RollFrom(5, 3);
		Run(4);
		GameObject prize = Engine.objects.Find(gameObject => gameObject.name == "StarPrize(Clone)");
		Assert.Equal((starPrize.point > 0 ? "+" : "") + starPrize.point, prize.GetComponent<TextMesh>().text);
		Assert.InRange(System.Math.Abs(starPrize.point), 1, 6);
		bool landed = false;
		Run(4, () => landed |= StandsOn(game.player_1, 8 + starPrize.point));
		Assert.True(landed);
		Assert.DoesNotContain(prize, Engine.objects);
	}

	[Fact]
	public void TheComputerTakesItsTurnWithNoTap()
	{
		Build("singleMode=1");
		// Player 1 goes 1 + 3 = 4, then the computer rolls 2 with no tap, from 1 to 3.
		RollFrom(1, 3, 2);
		Run(3.5f);
		Assert.Equal("Computer got 2 ", ScreenText());
		Run(2);
		AssertSecondOn(3, 3);
	}

	[Fact]
	public void TheSecondPlayerMovesOnlyAfterATapOnTheSecondDie()
	{
		Build();
		RollFrom(1, 3, 2);
		Run(8);
		// It is the second player's turn, so this tap on the first die must change nothing.
		Tap(game.dice);
		Run(1);
		Assert.Equal(1, GlobalGameManager.AICell);
		Assert.Equal(2, GlobalGameManager.round);
		Tap(game.dice_2);
		Run(3);
		AssertSecondOn(3, 3);
	}

	[Fact]
	public void TheSecondSideTakesTheSameExactRollAndSixRules()
	{
		Build();
		// The second side on 97 rolls 4, which is too big, so it stays and the turn returns.
		PlaceSecond(97);
		RollFrom(1, 3, 4);
		Run(3);
		Tap(game.dice_2);
		Run(3);
		AssertSecondOn(97, 3);
		Assert.Equal("Player 1's turn", ScreenText());

		Build();
		// Player 1 takes 3, then the second side goes 1 + 6 = 7, keeps its turn, and goes 7 + 2 =
		// 9.
		RollFrom(1, 3, 6, 2);
		Run(3);
		Tap(game.dice_2);
		Run(4);
		AssertSecondOn(7, 2);
		Assert.Equal("Player 2's turn", ScreenText());
		Tap(game.dice_2);
		Run(3);
		AssertSecondOn(9, 3);

		Build("singleMode=1");
		RollFrom(1, 3, 6, 2);
		Run(9);
		AssertSecondOn(9, 3);
	}

	[Fact]
	public void TapByTapEachTapMovesOneCell()
	{
		// With manualMove, the roll leaves the piece still and each later tap moves it one cell.
		Build("manualMove=1");
		RollFrom(1, 3);
		Vector3 start = game.player_1.transform.position;
		Run(3);
		Assert.Equal(start, game.player_1.transform.position);
		for (int cell = 2; cell <= 4; cell++)
		{
			Assert.Equal(1, GlobalGameManager.round);
			Engine.Tap(new Vector2(0, 0));
			Run(2);
			Assert.True(StandsOn(game.player_1, cell));
		}
		AssertOn(4, 2);
	}

	[Fact]
	public void ReachingTheLastCellWinsAndTheOtherSideReachingItLoses()
	{
		Build();
		// 97 + 3 = 100 wins; five firework clones come from the single prefab, and later taps
		// neither roll nor move.
		RollFrom(97, 3);
		Run(6);
		Assert.True(GlobalGameManager.gameIsCompleted);
		Assert.Equal("Game over", ScreenText());
		Assert.Equal("Player 1 won!", game.winPlaneText.GetComponent<TextMesh>().text);
		Assert.Equal(0f, game.winPlane.transform.position.x);
		Assert.False(Camera.main.GetComponent<AudioSource>().enabled);
		Assert.Equal(5, Engine.objects.FindAll(gameObject => gameObject.name == "Firework(Clone)").Count);
		Tap(game.dice);
		Run(3);
		Assert.Equal("Game over", ScreenText());
		AssertOn(100, 1);

		Build("singleMode=1");
		PlaceSecond(97);
		// Player 1 goes 1 + 2 = 3, then the computer goes 97 + 3 = 100 and wins.
		RollFrom(1, 2, 3);
		Run(6);
		Assert.True(GlobalGameManager.gameIsCompleted);
		Assert.Equal("Better luck next time!", game.winPlaneText.GetComponent<TextMesh>().text);
		Assert.Equal(0f, game.winPlane.transform.position.x);
		Assert.Null(Engine.objects.Find(gameObject => gameObject.name == "Firework(Clone)"));
	}

	[Fact]
	public void ATouchMovesTheTrailAndSplashesOnlyWithEffectsOn()
	{
		Build();
		Engine.Tap(new Vector2(1.5f, 2.5f));
		// Engine.Tap steps one frame, so the trail has already moved to the tap's board point at
		// its height of 1.
		Assert.Equal(new Vector3(1.5f, 1, 2.5f), game.slideTrailRenderer.transform.position);
		Assert.Null(Engine.objects.Find(gameObject => gameObject.name == "BubbleSplash(Clone)"));

		Build("gfxActiveFlag=1");
		Engine.Tap(new Vector2(1.5f, 2.5f));
		Assert.Equal(new Vector3(1.5f, 1, 2.5f), Engine.objects.Find(gameObject => gameObject.name == "BubbleSplash(Clone)").transform.position);
	}
}
