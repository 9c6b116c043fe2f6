/*
 * Runs solver searches for hints on a background thread and reports results through callbacks
 * supplied by the caller. Configure sets the algorithm and callbacks, and SolveProblem starts a
 * search only while the user has hints left. Before searching, it tries to cut a sub-solution from
 * the last successful search, so a position already on that solution's path is answered without a
 * new search. A WAIT/SEARCHING state allows one search at a time, and onSearchFinish fires the
 * finish callback, resets the state and caches found solutions. Awake stores the component in a
 * static field that Instance() returns.
 */
using UnityEngine;
using System.Collections;
using pt.quartz.pieces.solutionsearch;
using pt.quartz.pieces.motor;
using pt.quartz.pieces.control;
using pt.quartz.pieces.users;
using System;
using System.Threading;
using pt.quartz.pieces.configurations;

public class HintsManager : MonoBehaviour {
	/// <summary>
	/// Default algorithm, used until Configure replaces it.
	/// </summary>
	private Alghortim alghortim = new AStar (new HeuristicSumDistanceOfGreensMovs());

	private System.Action<Solution,SearchStats,SearchResult> onSearchFinishEvent;
	private System.Action onSearchBegin;

	private SearchState atualState;

	private IEnumerator coroutine; 
	private Search search;
	private Search searchCache;

	private static HintsManager  instance;

	public void Configure (Alghortim alghortim,System.Action<Solution,SearchStats,SearchResult> onSearchFinish,
	                      System.Action onSearchBegin) 
	{
		this.alghortim = alghortim;
		this.onSearchFinishEvent = onSearchFinish;
		this.onSearchBegin = onSearchBegin;
	}

	public void Configure (Alghortim alghortim,System.Action<Solution,SearchStats,SearchResult> onSearchFinish,
	                      System.Action onSearchBegin,System.Action<Node> onExpandNode) 
	{
		Configure (alghortim, onSearchFinish, onSearchBegin);
		// The expand-node hook goes onto the algorithm that Configure has just stored.
		alghortim.onExpandNode = onExpandNode;
	}

	public enum SearchState{
		WAIT = 0,SEARCHING = 1
	}


	public void SolveProblem(Game game){
		if (LUserLogic.GetIntConfiguration (GlobalConfiguration.ConfigurationType.HINTS_LEFT) > 0) {
			BeginSearch (game);
		}
	}
		
	private void BeginSearch(Game game){
		if(atualState == SearchState.WAIT){

			Search subSearch = GetSolutionOnCache(game);

			if (subSearch != null) {
					// Cache hit: this finishes at once on the calling thread, without firing
					// onSearchBegin and without leaving WAIT.
					onSearchFinish (subSearch);

			} else {
					
					onSearchBegin.Invoke();

					Debug.Log("Begin Search");

					atualState = SearchState.SEARCHING;

					search = new Search (alghortim, game,onSearchFinish);

					// Search.BeginSearch runs the algorithm to completion and then calls
					// onSearchFinish, so both happen on this new thread.
					Thread thread = new Thread (new ThreadStart(search.BeginSearch));
					thread.Start ();
			}
			
		}
	}

	public void StopSearch(){
		if (atualState == SearchState.SEARCHING && search != null) {
			search.CancelSearch();
		}
	}

	public void onSearchFinish(Search  search){

			Debug.Log("AAAAAAAAAAAAAAAAAAAAAAAAA");

			onSearchFinishEvent.Invoke(search.Solution, search.SearchStats, search.SearchResult);

			atualState = SearchState.WAIT;

			if(search.SearchResult == SearchResult.SOLUTION_FOUND){
				// Any found result replaces the cache, including a sub-solution taken from the
				// cache itself, so later hints are cut from the shorter path.
				searchCache = search;
			}

			Debug.Log(search.SearchResult.ToString());

			search = null;
	}

	private Search GetSolutionOnCache(Game game){
		if (searchCache != null) {
			Solution solution = searchCache.GetSubSolution(game);

			if (solution != null) {
				return new Search(SearchResult.SOLUTION_FOUND,solution,new SearchStats());
			}
		}
		return null;
	}

	public static HintsManager Instance(){
		return instance;
	}
	
	void Awake(){
		instance = this;
	}
}
