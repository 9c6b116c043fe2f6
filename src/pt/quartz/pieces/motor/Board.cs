/*
 * Holds the state of a puzzle grid and applies moves to it. The grid is stored as a sparse
 * dictionary keyed by each position's string form. getPiece resolves every coordinate: cells
 * outside the grid become fixed pieces, row -1 is the goal, and unlisted cells become empty spaces
 * on demand. clickPiece asks the clicked piece for its actions and runs them against this board,
 * and those actions call back into moveMovimentavel or destructMovimentavel. The copy constructor
 * rebuilds every piece bound to the new board, and the query methods scan the grid to detect stuck
 * or lost positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using pt.quartz.pieces.actions;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.pieces;

namespace pt.quartz.pieces.motor
{
	public class Board
	{
		private const int POSITION_Y_GOAL = -1;

		/// <summary>
		/// Only occupied cells are stored, keyed by Vector.ToString(); empty cells are absent and
		/// getPiece creates them when asked.
		/// </summary>
		private IDictionary<String, Piece> pieces;

		/// <summary>
		/// Pieces that moved onto the goal row; moveMovimentavel takes them out of the pieces
		/// dictionary.
		/// </summary>
		private IList<Piece> piecesInGoal;

		private int height;

		private int widht;

		private Goal goal;

		/// <summary>
		/// Counts only REQUIRED_REACH_GOAL pieces that reached the goal, not every piece in
		/// piecesInGoal.
		/// </summary>
		private int numberOfMovimentaveisThatAlreadyReachTheGoal;

		//Stats
		private int numberOfMovements;

		public Vector leftTopCorner;
		public Vector rightTopCorner;
		public Vector leftBottomCorner;
		public Vector rightBottomCorner;

		public Board (Level level)
		{
			this.height = level.Height;
			this.widht = level.Widht;
			pieces = new Dictionary<string, Piece> ();

			this.goal = new Goal (this, POSITION_Y_GOAL);
			this.numberOfMovimentaveisThatAlreadyReachTheGoal = 0;

			// The loops write by key, so when two entries share a position the later one wins: a
			// crusher replaces a fixed piece, which replaces a movable piece.
			foreach (Movimentavel t in level.Movimentaveis) {
				pieces [t.Position.ToString ()] = createMovimentavel(t);
			}
			if (level.PiecesFixed != null) {
				foreach (PieceFixed t in level.PiecesFixed) {
					pieces [t.Position.ToString ()] = criarPieceFixed (t.Position);
				}
			}
			if (level.Crushers != null) {
				foreach (Crusher c in level.Crushers) {
					pieces [c.Position.ToString ()] = criarCrusher (c);
				}
			}
			piecesInGoal = new List<Piece> ();
			leftTopCorner = new Vector (0, 0);
			// Corners use zero-based indices; for a 4 by 3 grid, rightBottomCorner is (3, 2).
			rightTopCorner = new Vector (widht - 1, 0);
			leftBottomCorner = new Vector (0, height - 1);
			rightBottomCorner = new Vector (widht - 1, height - 1);
		}



		public Board (Board tabuleiro)
		{
			this.height = tabuleiro.height;
			this.widht = tabuleiro.widht;
			this.numberOfMovimentaveisThatAlreadyReachTheGoal = tabuleiro.numberOfMovimentaveisThatAlreadyReachTheGoal;
			this.numberOfMovements = tabuleiro.numberOfMovements;

			// Every piece is recreated with this board as its owner, so actions run on the copy
			// never touch the source board's dictionary.
			goal = new Goal (tabuleiro.goal, this);

			pieces = new Dictionary<String, Piece> ();

			foreach (KeyValuePair<String, Piece> t in tabuleiro.pieces) {
				Piece p = t.Value;
				if (p is Movimentavel) {
					pieces.Add (string.Copy (p.position.ToString ()), createMovimentavel ((Movimentavel)p));
				} else if (p is PieceFixed) {
					pieces.Add (string.Copy (p.position.ToString ()), criarPieceFixed (((PieceFixed)p).position));
				} else if (p is EmptySpace) {

				} else if (p is Crusher) {
					pieces.Add (string.Copy (p.position.ToString ()), criarCrusher ((Crusher)p));
				}
			}
			this.piecesInGoal = new List<Piece> ();
			foreach (Piece p in tabuleiro.piecesInGoal) {
				if (p is Movimentavel) {
					piecesInGoal.Add (createMovimentavel (((Movimentavel)p)));
				}
			}
			leftTopCorner = tabuleiro.leftTopCorner;
			rightTopCorner = tabuleiro.rightTopCorner;
			leftBottomCorner = tabuleiro.leftBottomCorner;
			rightBottomCorner = tabuleiro.rightBottomCorner;
		}

		public virtual Piece getPiece (Vector position,bool returnEmptySpaces)
		{
			long x = position.X;
			long y = position.Y;
			Piece result = null;
			// The x check runs first, so a cell at y == -1 but outside the columns is a fixed
			// piece, not the goal.
			if (x < 0 || x >= widht) {
				result = criarPieceFixed (position);
			}else if (y < -1 || y >= height) {
				result = criarPieceFixed (position);
			}else if (y == -1) {//goal
				result = goal;
			}else if (pieces.ContainsKey (position.ToString ())) {
				result = pieces [position.ToString ()];
			}else if(returnEmptySpaces) {
				result = createEmptySpace (position);
			}else {
				result = null;
			}
			return result;
		}


		public virtual Piece[] VetorPieces {
			get {
				Piece[] matrix = new Piece[height * widht];
				for (int i = 0; i < height; i++) {
					for (int j = 0; j < widht; j++) {
						// Row-major order: on a grid 3 wide, cell (j=1, i=2) lands at index 1 +
						// 2*3 = 7.
						matrix [j + i * widht] = getPiece (new Vector (j, i), true);
					}
				}

				return matrix;
			}
		}

		public virtual List<Piece> ListPiecesLastLine {
			get {
				List<Piece> list = new List<Piece> ();
				int i = height - 1;
				for (int j = 0; j < widht; j++) {
					Piece p = getPiece (new Vector (j, i), true);
					if (p != null) {
						list.Add (p);
					}
				}
				return list;
			}
		}

		public virtual List<Piece> GetListPiecesLateralColumns ()
		{
			List<Piece> list = new List<Piece> ();
			// The step jumps straight from the first column to the last: width 5 visits columns 0
			// and 4, and width 1 visits only column 0 because the step is clamped to 1.
			for (int i = 0; i < widht; i += Math.Max (widht - 1, 1)) {
				for (int j = 0; j < height; j++) {
					Piece p = getPiece (new Vector (i, j), false);
					if (p != null) {
						list.Add (p);
					}
				}
			}
			return list;
		}


		public virtual List<Piece> GetListPieces (bool returnEmptySpaces)
		{
			List<Piece> list = new List<Piece> ();
			for (int i = 0; i < height; i++) {
				for (int j = 0; j < widht; j++) {
					Piece p = getPiece (new Vector (j, i), returnEmptySpaces);
					if (p != null) {
						list.Add (p);
					}
				}
			}
			return list;
		}

		public virtual Piece getNextPiece (Piece p, DirectionVector direction)
		{
			// The target may be off the grid, in which case getPiece returns a fixed piece or the
			// goal, so callers always get a piece back.
			Vector v = p.Position.sum (direction);
			return getPiece (v, true);
		}

		public int Height {
			get { return this.height; }
		}

		public int Widht {
			get { return this.widht; }
		}

		public virtual int NumberOfMovimentaveisThatAlreadyReachTheGoal {
			get {
				return numberOfMovimentaveisThatAlreadyReachTheGoal;
			}
		}

		public virtual int NumberOfMovements {
			get {
				return numberOfMovements;
			}
		}



		private Actions acoes;

		public virtual void clickPiece (Vector positionPiece)
		{
			Console.WriteLine ("click");
			Piece piece = getPiece (positionPiece, true);
			Actions actions = piece.ActionsPerMove;
			// A canceled move neither counts as a movement nor runs any action, but it is still
			// stored below, so Actions shows the last attempt.
			if (!actions.Canceled) {
				numberOfMovements++;
				foreach (pt.quartz.pieces.actions.Action action in actions) {
					action.execute (this);
				}
			}
			this.acoes = actions;
		}

		public bool CanBeApplied (Vector position)
		{
			Piece piece = getPiece (position, true);
			Actions actions = piece.ActionsPerMove;
			return !actions.Canceled;
		}


		public virtual Actions Actions {
			get {
				return acoes;
			}
		}

		//pieces actions

		public virtual void moveMovimentavel (Movimentavel mov, Vector newPosition)
		{
			string newPositionKey = newPosition.ToString ();
			// The old key is removed before the occupancy check, so moving a piece onto its own
			// cell does not throw.
			pieces.Remove (mov.Position.ToString ());
			mov.Position = new Vector (newPosition);
			// A piece reaching row -1 leaves the grid dictionary entirely and is tracked only in
			// piecesInGoal.
			if (newPosition.Y == POSITION_Y_GOAL) {
				piecesInGoal.Add (mov);
				if (mov.TypeMovimentavel == TypeMovimentavel.REQUIRED_REACH_GOAL) {
					numberOfMovimentaveisThatAlreadyReachTheGoal++;
				}
			} else {
				if (pieces.ContainsKey (newPositionKey)) {
					throw new Exception ("Bug: Esta posicao esta oucupada");
				}
				pieces [newPositionKey.ToString ()] = mov;
			}
		}

		public virtual void destructMovimentavel (Movimentavel mov)
		{
			pieces.Remove (mov.Position.ToString ());
		}

		private PieceFixed criarPieceFixed (Vector posicao)
		{
			return new PieceFixed (posicao, this);
		}

		private Crusher criarCrusher (Crusher t)
		{
			return new Crusher (t.Position, this);
		}


		private EmptySpace createEmptySpace (Vector posicao)
		{
			return new EmptySpace (posicao, this);
		}

		private Movimentavel createMovimentavel(Movimentavel m){
			return new Movimentavel(m.Position,this, m.TypeMovimentavel,m.Direction);
		}

		public override string ToString ()
		{
			// Cells are joined with "|" and rows with "-", so a 2 by 2 grid serializes as
			// "a|b-c|d"; Equals depends on this exact format.
			string resultado = string.Empty;
			for (int j = 0; j < height; j++) {
				for (int i = 0; i < widht; i++) {
					Vector v = new Vector (i, j);
					string result = getPiece (v, true).PieceTypeModified.ToString ();

					resultado += result + (i < widht - 1 ? "|" : string.Empty);
				}
				resultado += (j < height - 1 ? "-" : string.Empty);
			}
			return resultado;
		}

		public long GetSumDistanceOfGreenMovs(){
			// Passing false skips empty cells, and pieces already in the goal are no longer in the
			// dictionary, so only pieces still on the grid are summed.
			List<Piece> list = GetListPieces (false);
			long distance = 0;
			foreach (Piece p in list) {
				if (p is Movimentavel&&((Movimentavel)p).TypeMovimentavel==TypeMovimentavel.REQUIRED_REACH_GOAL) {
					// The value is the number of rows left to the goal: a piece on row 0 adds 1
					// and one on row 3 adds 4.
					distance += p.position.y + 1;
				}
			}

			return distance;
		}
		/*Method that valid if the piece configuration is equals*/
		public bool Equals (Board b)
		{			
			// Compares only the layout string, so boards with different movement or goal counters
			// are still equal when their cells match.
			return this.ToString ().Equals (b.ToString ());
		}

		public bool IsImpossibleToWin ()
		{
			// Only the last-line check currently decides that a board cannot be won.
			if (this.IsGreenStuckOnLastLine ()) {
				return true;
			}
			return false;
		}

		public bool IsGreenStuckOnLastLine ()
		{
			// Each movable piece on the bottom row decides for itself whether it is stuck; one
			// stuck piece is enough.
			List<Piece> list = this.ListPiecesLastLine;
			foreach (Piece p in list) {
				if (p is Movimentavel) {
					if (((Movimentavel)p).IsGreenStuckOnLastLine ()) {
						return true;
					};
				}
			}
			return false;
		}

		public bool IsGreenAndImpeditiveBlockStuckOnLateralColumn ()
		{
			// Only pieces in the first and last columns are asked, and empty cells are skipped.
			List<Piece> list = this.GetListPiecesLateralColumns();
			foreach (Piece p in list) {
				if (p is Movimentavel) {
					if (((Movimentavel)p).IsGreenAndImpeditiveBlockStuckOnLateralColumn ()) {
						return true;
					};
				}
			}
			return false;
		}

		public bool IsFisrtLineStuckWithImpeditvesBlocks ()
		{
			return false;
		}

		public bool IsNoMoreUpMovimentavel(){
			List<Piece> list = this.GetListPieces (false);
			foreach (Piece p in list) {
				if (p!=null&&p is Movimentavel) {
					if (((Movimentavel)p).IsMoveUpPiece ()) {
						return false;
					};
				}
			}
			// Also true for a board with no movable pieces left.
			return true;
		}

		public List<Movimentavel> GetStuckMovimentaveis(){
			List<Piece> list = this.GetListPieces (false);
			List<Movimentavel> stuckList = new List<Movimentavel> ();
			foreach (Piece p in list) {
				if (p!=null&&p is Movimentavel) {
					if (((Movimentavel)p).IsStuck()) {
						stuckList.Add ((Movimentavel)p);
					};
				}
			}
			return stuckList;
		}


		//Interface Gui
		public void modifyTypePiece(Vector position ){
				// Empty cells are materialized first, so even an unoccupied position receives the
				// call.
				this.getPiece(position,true).modifyTypePiece();
		}
	}
}
