/*
 * Tests the board rules and the solvers on small levels, written as rows of cell codes: rows are
 * split by '-' and cells by '|'. Clicks move pieces, push chains, crush yellows and cancel a move
 * that would lose a green, and the game's string form is compared after each step. Further tests
 * check that a clone plays apart from its original, the impossible-to-win check and the board's
 * cell lists. They also check a board whose getNextPiece is overridden, that both searches find
 * solutions that replay to a win, and how a sub-solution is cut from a known solution.
 */
using System.Collections.Generic;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.motor;
using pt.quartz.pieces.pieces;
using pt.quartz.pieces.solutionsearch;
using Xunit;

public class BoardEngineTests
{
	// G^ 0, Y^ 4, Y> 5, R< 11, empty 12, fixed 13, crusher 14. Three greens.
	private const string BOARD =
		"12|12|11|12-" +
		"0|12|0|12-" +
		"4|12|5|13-" +
		"0|5|12|14";

	private static Game NewGame(string board)
	{
		return new Game(new Level("test", 1, 1, 1, TutorialType.NONE, board));
	}

	[Fact]
	public void PlayingALevelPushesChainsCrushesYellowsAndWinsOnceEveryGreenIsIn()
	{
		Game game = NewGame(BOARD);

		game.BoardClick(2, 1); // the green would push the red into the goal
		game.BoardClick(2, 2); // the yellow would move into the fixed piece
		Assert.Equal(BOARD, game.ToString());
		Assert.Equal(0, game.BoardNumberOfMoviments);

		game.BoardClick(0, 3); // pushes the yellow and the green above it
		Assert.Equal("0|12|11|12-4|12|0|12-0|12|5|13-12|5|12|14", game.ToString());
		// The yellow in column 1 moves right into the empty cell, which leaves it beside the
		// crusher for the next click.
		game.BoardClick(1, 3);
		game.BoardClick(2, 3); // into the crusher
		Assert.Equal("0|12|11|12-4|12|0|12-0|12|5|13-12|12|12|14", game.ToString());

		// Each of these five taps counts as a move: three moves before them, plus these five, plus
		// the final click give the nine asserted below.
		foreach (int[] tap in new[] { new[] { 2, 0 }, new[] { 2, 1 }, new[] { 2, 0 }, new[] { 0, 2 }, new[] { 0, 1 } })
			game.BoardClick(tap[0], tap[1]);
		Assert.True(game.OngoingGame);
		Assert.Equal("0|11|12|12-12|12|12|12-12|12|5|13-12|12|12|14", game.ToString());

		game.BoardClick(0, 0);
		Assert.True(game.WinnedGame);
		Assert.Equal(9, game.BoardNumberOfMoviments);
		// The game is already won, so this click is not counted.
		game.BoardClick(1, 0);
		Assert.Equal(9, game.BoardNumberOfMoviments);
	}

	[Fact]
	public void AGreenPushedIntoACrusherCancelsTheMove()
	{
		Game game = NewGame("1|14-12|12");
		game.BoardClick(0, 0);
		Assert.Equal("1|14-12|12", game.ToString());
		Assert.True(game.BoardLastActions.Canceled);
	}

	[Fact]
	public void ACloneIsPlayedWithoutTouchingTheOriginal()
	{
		Game game = NewGame(BOARD);
		Game clone = game.Clone();
		clone.BoardClick(0, 3);
		clone.BoardClick(0, 2);
		Assert.Equal(BOARD, game.ToString());
		Assert.Equal(0, game.BoardNumberOfMoviments);
		Assert.NotEqual(BOARD, clone.ToString());
	}

	[Fact]
	public void AGreenOnTheLastRowThatDoesNotPointUpCannotWin()
	{
		// Only a green on the last row is judged: code 1 on the top row, or code 0 on the last
		// row, leaves the game winnable.
		Assert.True(NewGame("12|12-1|12").IsImpossibleToWin());
		Assert.False(NewGame("12|12-0|12").IsImpossibleToWin());
		Assert.False(NewGame("1|12-12|12").IsImpossibleToWin());
		Assert.True(NewGame("12|12|12-12|12|1").IsImpossibleToWin());
	}

	[Fact]
	public void TheListsOfABoardWiderThanHighHoldEachOfItsCellsOnce()
	{
		Board board = new Board(new Level("test", 1, 1, 1, TutorialType.NONE, "0|12|12-12|12|5"));
		// A 3-by-2 board has six cells, so six distinct positions mean no cell is listed twice.
		Assert.Equal(6, new HashSet<string>(board.GetListPieces(true).ConvertAll(p => p.Position.ToString())).Count);
		Piece[] cells = board.VetorPieces;
		// Cells are stored row by row: index i is at column i % 3 and row i / 3, so index 4 is at
		// (1, 1).
		for (int i = 0; i < cells.Length; i++)
			Assert.Equal(new Vector(i % 3, i / 3), cells[i].Position);
		Assert.Equal(3, board.ListPiecesLastLine.Count);
		Assert.Equal(2, board.GetListPiecesLateralColumns().Count);
		Assert.Single(new Board(new Level("test", 1, 1, 1, TutorialType.NONE, "0|12|12")).GetListPiecesLateralColumns());
	}

	private class BoardWithoutEmptySpaces : Board
	{
		public BoardWithoutEmptySpaces(Level level) : base(level) { }

		/// <summary>
		/// Returns just the neighbouring cell in the given direction, whatever it holds.
		/// </summary>
		public override Piece getNextPiece(Piece p, DirectionVector direction)
		{
			return getPiece(p.Position.sum(direction), false);
		}
	}

	[Fact]
	public void APushedPieceWithNothingAheadMovesLikeAClickedOne()
	{
		Board board = new BoardWithoutEmptySpaces(new Level("test", 1, 1, 1, TutorialType.NONE, "5|5|12-12|12|12"));
		// The yellow in column 0 pushes the one in column 1 into the empty cell, and both end one
		// step to the right.
		board.clickPiece(new Vector(0, 0));
		Assert.Equal("12|5|5-12|12|12", board.ToString());
	}

	[Fact]
	public void BothSearchesFindASolutionThatWinsWhenReplayed()
	{
		// Each search gets the same argument of 10 and must report a solution whose clicks,
		// replayed on a fresh game, win it.
		foreach (Alghortim search in new Alghortim[] { new AStar(new HeuristicSumDistanceOfGreensMovs()), new BreadthFirstSearch() })
		{
			Solution solution;
			SearchStats stats;
			Assert.Equal(SearchResult.SOLUTION_FOUND, search.SolveProblem(NewGame(BOARD), 10, out solution, out stats));
			Game replay = NewGame(BOARD);
			foreach (Vector click in solution.Clicks)
				replay.BoardClick((int)click.X, (int)click.Y);
			Assert.True(replay.WinnedGame, search.Name);
		}
	}

	[Fact]
	public void ASubSolutionIsTheRestOfAKnownSolution()
	{
		Game game = NewGame(BOARD);
		Search search = new Search(new AStar(new HeuristicSumDistanceOfGreensMovs()), game, s => { });
		search.BeginSearch();
		IList<Vector> clicks = search.Solution.Clicks;

		// Once the solution's first click is played, the rest should be one click shorter and
		// begin with the solution's second click.
		game.BoardClick((int)clicks[0].X, (int)clicks[0].Y);
		Solution rest = search.GetSubSolution(game);

		Assert.Equal(clicks.Count - 1, rest.Clicks.Count);
		Assert.Equal(clicks[1], rest.FirstClick);
		// A game that is no state along that solution, here a single green in the middle of an
		// empty board, gives null.
		Assert.Null(search.GetSubSolution(NewGame("12|12|12-12|0|12-12|12|12")));
	}
}
