/*
 * Wraps one solver run on a game together with its outcome. One constructor sets up a run that
 * BeginSearch executes and reports through a callback. The other builds a finished result
 * directly, with no algorithm or callback, so only the result properties and GetSubSolution apply
 * to it.
 */
using System;

using pt.quartz.pieces.motor;



namespace pt.quartz.pieces.solutionsearch
{
	public class Search 
	{
		private Alghortim alghortim;
		private Game game;

		private Action<Search> onSearchFinish;

		private SearchResult searchResult;
		private Solution solution;
		private SearchStats searchStats;

		public Search(Alghortim alghortim,Game game,Action<Search> onSearchFinish){
			this.alghortim = alghortim;
			this.game = game;
			this.onSearchFinish = onSearchFinish;
		}

		public Search(SearchResult searchResult, Solution solution, SearchStats searchStats){
			this.searchResult = searchResult;
			this.solution = solution;
			this.searchStats = searchStats;
		}

		public SearchResult SearchResult {
			get {
				return searchResult;
			}
		}

		public Solution Solution {
			get {
				return solution;
			}
		}

		public SearchStats SearchStats {
			get {
				return searchStats;
			}
		}

		public void BeginSearch(){
			// Solution and stats come back through out parameters before the callback fires, so
			// the callback sees the finished results.
			this.searchResult = alghortim.SolveProblem(game, 10f,out solution,out searchStats);
			onSearchFinish (this);
		}

		public void CancelSearch(){
			alghortim.CancelSearch ();
		}

		public Solution GetSubSolution(Game game){
			if (solution != null) {
				// Returns null when no solution is stored or when the given position is not on the
				// stored path.
				return solution.CreateSubSolution(new GameState(game.Clone()));
			}
			return null;
		}
	}
}
