/*
 * Draws a Game's board as PieceGO objects and feeds queued player clicks into the game one at a
 * time. Init must run first: it builds the board-to-world position map and creates one PieceGO per
 * board piece, keyed by the string form of its position. Update consumes a queued click only while
 * the game is ongoing and no piece is animating. After each BoardClick, the game's last actions
 * are replayed onto the PieceGOs, raising one UnityEvent per action, and the lookup is rebuilt
 * under the pieces' new positions. Hint helpers search that same lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using pt.quartz.pieces.motor;
using pt.quartz.pieces.pieces;
using pt.quartz.pieces.actions;
using pt.quartz.pieces.levels;
using System; 
using Action= pt.quartz.pieces.actions.Action;
using pt.quartz.pieces.control;



namespace pt.quartz.pieces.gui
{
	public class BoardGO : MonoBehaviour
	{
	
		public float pieceScale;
		public float boardGODim;
		public float yDifference;
	
		public Sprite spriteGreenPiece;
		public Sprite spriteYellowPiece;
		public Sprite spriteRedPiece;
		public Sprite spriteEmptySpace;
		public Sprite spritePieceFixed;
		public Sprite spriteCrusher;
		public GameObject prefabPieceGO;
	
	
		/// <summary>
		/// Live map from a position's string to the PieceGO standing there. Every lookup here
		/// depends on its keys matching current positions.
		/// </summary>
		private Dictionary<string, PieceGO> piecesGOSOld;
		/// <summary>
		/// Scratch map, filled only while UpdateGOSPieces replays actions.
		/// </summary>
		private Dictionary<string, PieceGO> piecesGOSNew;
	
		private WorldBoardPositionMap worldBoardPositionMap;
		private Game game;
	
		/// <summary>
		/// FIFO queue of clicked board positions, drained one per frame.
		/// </summary>
		private List<Vector> clicksToProcess;

		public bool repairLevelsMode = false;
		private System.Action onGameWon;

		public UnityEvent onPieceMove;
		public UnityEvent onPieceMoveToGoal;
		public UnityEvent onPieceDestruction;
		public UnityEvent onPieceLock;

		/// <summary>
		/// Blocks only new clicks. Clicks already queued, and DoMoveOfHintEnable, are still
		/// processed.
		/// </summary>
		public bool Lock = false;

			
		// Use this for initialization
		public void Init (Game game)
		{
			this.game = game;
			this.clicksToProcess = new List<Vector> ();
			this.CreateWorldBoardPosition ();
			this.CreateGOS ();
		}
	
		public void AddListener(System.Action onGameWon) {
			this.onGameWon = onGameWon;
		}
	
		private void CreateWorldBoardPosition ()
		{
			float boardGODimBase = this.boardGODim;
			float boardGODimH = boardGODimBase; 
			float boardGODimW = boardGODimBase;
		
			// boardGODim serves as both height and width, so the board area is square.
			this.worldBoardPositionMap = new WorldBoardPositionMap (boardGODimH, boardGODimW, this.game.BoardHeight, this.game.BoardWidht, this.yDifference);
		}
	
	
		private void CreateGOS ()
		{
			this.CreateGOSPieces ();
		}
	
	
		private void CreateGOSPieces ()
		{	
			this.piecesGOSOld = new Dictionary<string, PieceGO> ();
			List<Piece> piecesGo = this.game.BoardListPieces;
			// Piece size is one board row scaled by pieceScale: boardGODim 8, BoardHeight 4 and
			// pieceScale 0.9 give 1.8.
			PieceObjectBuilder pieceObjectBuilder  = new PieceObjectBuilder(this.spriteGreenPiece, 
																		this.spriteYellowPiece, 
																		this.spriteRedPiece,
																		this.spriteEmptySpace,
																		this.spritePieceFixed, 
																		this.spriteCrusher,
																		 (this.boardGODim / (float)this.game.BoardHeight) * this.pieceScale);
		
			Vector3 worldPosition;
			foreach (Piece originalPieceGo in piecesGo) {
				worldPosition = this.worldBoardPositionMap.getWorldPositionByBoardPosition (originalPieceGo.position.X, originalPieceGo.position.Y);	
				PieceGO pieceGO = pieceObjectBuilder.InstantiatePiece (this, this.prefabPieceGO, worldPosition, originalPieceGo);
				// Dictionary.Add throws on a duplicate key, so two pieces sharing a position fail
				// here.
				this.piecesGOSOld.Add (originalPieceGo.Position.ToString (), pieceGO);			
			}
		}
	
	
		// Update is called once per frame
		void Update ()
		{		
			// The game null check makes Update idle until Init runs. Waiting out animations keeps
			// a move from starting before the previous one has visually finished.
			if (this.game != null && this.game.OngoingGame && !this.isAnimating() && this.clicksToProcess.Count > 0) {
				this.DisableHints();
				Vector position = this.clicksToProcess[0];
				// Drops the head of the queue.
				this.clicksToProcess.Remove(position);
				this.game.BoardClick ((int)position.x, (int)position.y);	
				this.UpdateGOS ();
				if(this.game.WinnedGame) {
					// Requires a listener registered through AddListener before the game can be
					// won.
					this.onGameWon();	
				}
			}
		}
	
	
		private void UpdateGOS ()
		{
			this.UpdateGOSPieces ();		
		}
	
	
		private void UpdateGOSPieces ()
		{
			Actions boardActions = this.game.BoardLastActions;
			// A canceled click moves nothing and only raises onPieceLock.
			if (!boardActions.Canceled) {
				// Moved pieces go into a fresh map, so a piece moving onto a square that another
				// piece leaves later in the same action list cannot collide with a stale key.
				// Example: a piece moving from (1,2) to (1,4) leaves the old map and enters the
				// new one under (1,4).
				piecesGOSNew = new Dictionary<string, PieceGO> ();			
				foreach (Action action in boardActions) {
					if (action.ActionType == ActionType.MOVEMENT) {				
						this.movePiece ((Movement)action, false);
						this.onPieceMove.Invoke();
					} else if (action.ActionType == ActionType.MOVEMENT_GOAL_ARRIVE) {
						this.movePiece ((Movement)action, true);
						this.onPieceMoveToGoal.Invoke();
					} else if (action.ActionType == ActionType.DESTRUCTION) {
						this.destructPiece ((Destruction)action);
						this.onPieceDestruction.Invoke();
					}
				}					
				// Pieces no action touched are carried over under their own X,Y. Destroyed pieces
				// were removed and are not carried, so they drop out of tracking.
				foreach (PieceGO piece in piecesGOSOld.Values) {
					piecesGOSNew.Add (new Vector (piece.X, piece.Y).ToString (), piece);
				}
				piecesGOSOld = piecesGOSNew;
			} else {
				this.onPieceLock.Invoke();
			}
		}
	
	
	
	
		private void movePiece (Movement movement, bool reachGoal)
		{
			Vector originalPiecePosition = movement.OriginalPosition;
			Piece piece = (Piece)movement.Piece;
			Vector finalPiecePosition = piece.Position;
			// Looks up by the pre-move position and throws if no PieceGO is tracked there.
			PieceGO pieceGO = piecesGOSOld[originalPiecePosition.ToString ()];				
			Vector3 worldPosition = this.worldBoardPositionMap.getWorldPositionByBoardPosition (finalPiecePosition.X, finalPiecePosition.Y);
			pieceGO.updatePositions ((int)finalPiecePosition.x, (int)finalPiecePosition.y, worldPosition, reachGoal, false);
			piecesGOSOld.Remove (originalPiecePosition.ToString ());	
			piecesGOSNew.Add (finalPiecePosition.ToString (), pieceGO);
		}
	
	
		private void destructPiece (Destruction destruction)
		{
			// The destroyed piece is sent to the crusher's square, while its own Position still
			// keys its old entry.
			Vector finalPiecePosition = destruction.Crusher.Position;
			Piece piece = (Piece)destruction.Piece;
			Vector originalPiecePosition = piece.Position;
			PieceGO pieceGO = piecesGOSOld[originalPiecePosition.ToString ()];
			Vector3 worldPosition = this.worldBoardPositionMap.getWorldPositionByBoardPosition (finalPiecePosition.X, finalPiecePosition.Y);
			// The last flag is true only for destruction; movePiece passes false.
			pieceGO.updatePositions ((int)finalPiecePosition.x, (int)finalPiecePosition.y, worldPosition, false, true);
			this.piecesGOSOld.Remove (originalPiecePosition.ToString ());			
		}
	
		public void click (int x, int y)
		{	
			// In repair mode clicks skip the queue and the game checks, going straight to the
			// GameController.
			if(this.repairLevelsMode) {		
				GameController.Instance().StartGameLevelRepairClick(new Vector(x, y));	
			}
			else
			{
				if (this.game.OngoingGame && !this.Lock) {
					this.clicksToProcess.Add (new Vector(x, y));
				} else {
					Debug.Log ("Click Igonred");
				}
			}
		}
	
		/// <summary>
		/// Only tracked pieces count, so destroyed pieces that are still animating do not hold up
		/// the queue.
		/// </summary>
		private bool isAnimating ()
		{
			foreach (PieceGO pieceGO in piecesGOSOld.Values) {			
				if (pieceGO.isAnimating ()) {
					return true;
				}
			}	
			return false;
		}
	
		/// <summary>
		/// Removes every tracked piece without effect, then destroys the board object itself.
		/// </summary>
		public void Eliminate() {
			DisableHints ();
			foreach (PieceGO pieceGO in piecesGOSOld.Values) {			
				pieceGO.Eliminate (false);
			}
		
			Destroy(this.gameObject);
		}
	
		public void EliminatePiece(PieceGO pieceGO, bool effect) {
			Vector v = new Vector (pieceGO.X, pieceGO.Y);
			// Acts only if the piece is tracked at its current X,Y; otherwise nothing happens.
			if (this.piecesGOSOld.ContainsKey (v.ToString ())) {
				piecesGOSOld.Remove(v.ToString ());
				pieceGO.Eliminate (effect);
			}		
		}
	
		public void EnableHint(Vector position) {
			// Throws if no piece is tracked at that position.
			PieceGO hintedPieceGO = this.piecesGOSOld[position.ToString()];
			hintedPieceGO.EnableHint();
			GameController.Instance().OnEnableHint();
		}
	
		public void DisableHints() {
			foreach(KeyValuePair<string, PieceGO> entry in piecesGOSOld) {
				entry.Value.DisableHint();
			}
			GameController.Instance().OnDisableHint();
		}
	
		public bool IsHintEnable() {
			return this.GetHintEnable() != null;
		}
	
		/// <summary>
		/// Returns the first hinted piece in dictionary order, or null if none is hinted.
		/// </summary>
		public PieceGO GetHintEnable() {
			foreach(KeyValuePair<string, PieceGO> entry in piecesGOSOld) {
				if(entry.Value.IsHintEnable()) {
					return entry.Value;
				}
			}
			return null;
		}
	
		public void DoMoveOfHintEnable()  {
			PieceGO piece = this.GetHintEnable();
			// Queues the hinted piece's square as an ordinary click, which Update then replays.
			this.clicksToProcess.Add (new Vector(piece.X, piece.Y));			
		}
	
	}
}
