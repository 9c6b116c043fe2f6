/*
 * Plays levels through the loaded game scene and checks that what the screen shows agrees with the
 * game engine after each step. Play and Tap, inherited from GameTest, drive the scene and let it
 * settle before any assertion runs. The engine is read through the Game held by GameController's
 * singleton. ViewCells and EngineCells reduce both sides to sorted sets of position strings, so a
 * single equality compares them. The tests cover a win that is saved, hints, a loss followed by a
 * restart, and the repair mode.
 */
using System.Collections.Generic;
using pt.quartz.pieces.gui;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.motor;
using pt.quartz.pieces.pieces;
using pt.quartz.pieces.solutionsearch;
using pt.quartz.pieces.users;
using pt.quartz.pieces.windows;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : GameTest
{
	/// <summary>
	/// Read on each use, so it follows whichever game the controller holds after a restart or a
	/// newly loaded level.
	/// </summary>
	private static Game Game
	{
		get { return GameController.Instance().Game; }
	}

	/// <summary>
	/// Positions of every PieceGO in the scene as Vector strings. The SortedSet orders them and
	/// drops duplicates, so two pieces drawn on one cell would count as one.
	/// </summary>
	private static SortedSet<string> ViewCells()
	{
		SortedSet<string> cells = new SortedSet<string>();
		foreach (PieceGO piece in UnityEngine.Object.FindObjectsOfType<PieceGO>())
			cells.Add(new Vector(piece.X, piece.Y).ToString());
		return cells;
	}

	/// <summary>
	/// Built the same way as ViewCells but from the engine's board pieces, so Assert.Equal compares
	/// the contents whatever order Unity or the board lists them in.
	/// </summary>
	private static SortedSet<string> EngineCells()
	{
		SortedSet<string> cells = new SortedSet<string>();
		foreach (Piece piece in Game.BoardListPieces)
			cells.Add(piece.Position.ToString());
		return cells;
	}

	[Fact]
	public void ALevelPlayedTapByTapOnScreenIsWonAndSaved()
	{
		// Greens pushing a chain into the goal, a yellow crushed, a red moved aside.
		Level level = new Level("screen", 1, 1, 1, TutorialType.NONE, "12|12|11|12-0|12|0|12-4|12|5|13-0|5|12|14");
		Play(level);
		Assert.Equal(EngineCells(), ViewCells());
		// a and c share column 0 and a and b share row 1, so a vertical span of two rows equal to
		// a horizontal span of two columns shows the cells are drawn square.
		UnityEngine.Vector3 a = Find<PieceGO>(p => p.X == 0 && p.Y == 1).transform.position;
		UnityEngine.Vector3 b = Find<PieceGO>(p => p.X == 2 && p.Y == 1).transform.position;
		UnityEngine.Vector3 c = Find<PieceGO>(p => p.X == 0 && p.Y == 3).transform.position;
		Assert.Equal(a.y - c.y, b.x - a.x); // the cells are square
		// The view must match the engine after every tap, so a piece left behind or wrongly
		// removed fails at the tap that caused it rather than at the end.
		foreach (int[] tap in new[] { new[] { 0, 3 }, new[] { 1, 3 }, new[] { 2, 3 }, new[] { 2, 0 }, new[] { 2, 1 },
			new[] { 2, 0 }, new[] { 0, 2 }, new[] { 0, 1 }, new[] { 0, 0 } })
		{
			Tap(tap[0], tap[1]);
			Assert.Equal(EngineCells(), ViewCells());
		}
		Assert.True(Game.WinnedGame);
		Assert.Equal(WindowsID.WON, Find<WindowController>().windowsID);

		// Reloading from the save file shows the win was written to disk, not only kept in memory.
		LUserDataAccess.Instance().Load(OwnFile);
		Assert.Equal("screen", LUserDataAccess.Instance().GetFirstUser().LastLevelWonId);
	}

	[Fact]
	public void AHintCostsOneHintAndLightsTheFirstClickOfASolution()
	{
		Level level = LevelsDataAccess.Levels[1];
		Play(level);
		Button hintButton = UnityEngine.GameObject.Find("Hint").GetComponent<Button>();
		// The count before the hint, read from the user's stored HINTS_LEFT setting.
		int hints = Hints;

		Press("Hint");
		Settle();
		Assert.Equal(hints - 1, Hints);
		PieceGO lit = Find<PieceGO>(p => p.IsHintEnable());
		Solution solution;
		SearchStats stats;
		// Solves a fresh Game of the same level with the A* search and heuristic used here,
		// passing 10 as the second argument; the lit piece must be that solution's first click.
		new AStar(new HeuristicSumDistanceOfGreensMovs()).SolveProblem(new Game(level), 10, out solution, out stats);
		Assert.Equal(solution.FirstClick, new Vector(lit.X, lit.Y));
		// The button stays off while a hint is lit, and the first real tap turns it back on.
		Assert.False(hintButton.interactable);

		Tap(lit.X, lit.Y);
		Assert.Null(Find<PieceGO>(p => p.IsHintEnable()));
		Assert.Equal(1, Game.BoardNumberOfMoviments);
		Assert.True(hintButton.interactable);

		// With no hints left, whether the press is refused or the hint is denied, the count stays
		// at zero and no piece lights.
		Set(pt.quartz.pieces.configurations.GlobalConfiguration.ConfigurationType.HINTS_LEFT, 0);
		Press("Hint");
		Settle();
		Assert.Equal(0, Hints);
		Assert.Null(Find<PieceGO>(p => p.IsHintEnable()));
	}

	[Fact]
	public void AMoveThatStrandsAGreenOnTheLastRowLosesAndRestartPlaysTheLevelAgain()
	{
		// A green pointing down, one row above the last.
		Level level = new Level("lost", 1, 1, 1, TutorialType.NONE, "12|12|12-2|12|12-12|12|12");
		Play(level);
		Assert.True(Game.OngoingGame);
		// A single tap is enough to lose the game, and the lost window opens at once.
		Tap(0, 1);
		Assert.True(Game.LostGame);
		Assert.Equal(WindowsID.LOST, Find<WindowController>().windowsID);

		// Matching on the parent's name as well ensures that only the lost window's Restart button
		// is clicked.
		Find<Button>(b => b.name == "Restart" && b.transform.parent.name == "LostWindow").onClick.Invoke();
		Settle();
		// Restart must reuse the same Level object and start a new game with no moves counted.
		Assert.Same(level, Game.Level);
		Assert.True(Game.OngoingGame);
		Assert.Equal(0, Game.BoardNumberOfMoviments);
	}

	[Fact]
	public void RepairModeTapsCycleThePieceTypeAndLogTheBoard()
	{
		Play(LevelsDataAccess.Levels[0]);
		// Set on the board after the level is open. In this mode a tap edits the piece instead of
		// moving it, so the move count stays at zero.
		Find<BoardGO>().repairLevelsMode = true;
		// Logs captures standard error while the three taps run. The three asserted board strings
		// differ only in one entry, which steps 1, 2, 3 across the taps.
		string logs = Logs(() => { Tap(1, 1); Tap(1, 1); Tap(1, 1); });
		Assert.Contains("12|12|12-12|1|12-12|12|12", logs);
		Assert.Contains("12|12|12-12|2|12-12|12|12", logs);
		Assert.Contains("12|12|12-12|3|12-12|12|12", logs);
		Assert.Equal(0, Game.BoardNumberOfMoviments);
	}
}
