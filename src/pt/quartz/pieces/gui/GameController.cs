using pt.quartz.pieces.configurations;
using pt.quartz.pieces.motor;
using pt.quartz.pieces.solutionsearch;
using pt.quartz.pieces.users;
using UnityEngine;
using UnityEngine.Events;

namespace pt.quartz.pieces.gui
{
	/// <summary>
	/// The game scene's start: plays the level that GameScene hands over on a BoardGO, reports a
	/// win, marks a game that can no longer be won as lost, and lights the hints that the
	/// HintsManager finds.
	/// </summary>
	public class GameController : MonoBehaviour
	{
		public GameObject prefabBoardGO;

		public UnityEventInt OnGameStartWithTutorialType;
		public UnityEvent onGameWon;
		public UnityEvent onGameLost;
		public UnityEvent onEnableHint;
		public UnityEvent onDisableHint;

		private static GameController gameController;

		private Game game;
		private BoardGO boardGO;

		// Set on the search's thread, then read in Update, since scene objects are touched on
		// the main thread only.
		private Solution solution;
		private SearchResult searchResult;
		private volatile bool searchFinished;

		public Game Game {
			get { return game; }
		}

		void Start ()
		{
			game = new Game (GameScene.Instance ().GetLevelToLoad ());
			boardGO = ((GameObject)Instantiate (prefabBoardGO)).GetComponent<BoardGO> ();
			boardGO.Init (game);
			boardGO.AddListener (OnGameWon);
			HintsManager.Instance ().Configure (new AStar (new HeuristicSumDistanceOfGreensMovs ()), OnSearchFinish, OnSearchBegin);
			OnGameStartWithTutorialType.Invoke ((int)game.Level.TutorialType);
		}

		void Update ()
		{
			if (searchFinished) {
				searchFinished = false;
				boardGO.Lock = false;
				// A found solution costs one hint.
				if (searchResult == SearchResult.SOLUTION_FOUND) {
					int hintsLeft = LUserLogic.GetIntConfiguration (GlobalConfiguration.ConfigurationType.HINTS_LEFT);
					GlobalConfiguration.Instance ().SetConfiguration (GlobalConfiguration.ConfigurationType.HINTS_LEFT, hintsLeft - 1);
					boardGO.EnableHint (solution.FirstClick);
				}
			}
			if (game.OngoingGame && game.IsImpossibleToWin ()) {
				game.MarkAsGameLost ();
				onGameLost.Invoke ();
			}
		}

		private void OnGameWon ()
		{
			LUserLogic.Instance ().ReportLevelWinned (game.Level);
			onGameWon.Invoke ();
		}

		private void OnSearchBegin ()
		{
			boardGO.Lock = true;
		}

		private void OnSearchFinish (Solution solution, SearchStats searchStats, SearchResult searchResult)
		{
			this.solution = solution;
			this.searchResult = searchResult;
			searchFinished = true;
		}

		/// <summary>
		/// With no hints left HintsManager searches nothing.
		/// </summary>
		public void Hint ()
		{
			HintsManager.Instance ().SolveProblem (game);
		}

		/// <summary>
		/// GameScene forgets its level once read, so the level is handed over again.
		/// </summary>
		public void Restart ()
		{
			MasterController.Instance ().FadeOutAndLoadGame (game.Level);
		}

		/// <summary>
		/// Repair mode: the tapped piece takes the next type, and the board is logged in the
		/// levels file's form.
		/// </summary>
		public void StartGameLevelRepairClick (Vector position)
		{
			game.modifyTypePiece (position);
			Debug.Log (game.ToString ());
		}

		public void OnEnableHint ()
		{
			onEnableHint.Invoke ();
		}

		public void OnDisableHint ()
		{
			onDisableHint.Invoke ();
		}

		public static GameController Instance ()
		{
			return gameController;
		}

		void Awake ()
		{
			gameController = this;
		}
	}
}
