using pt.quartz.pieces.configurations;
using pt.quartz.pieces.motor;
using pt.quartz.pieces.pieces;
using pt.quartz.pieces.actions;

namespace pt.quartz.pieces.pieces
{
	using Vector = pt.quartz.pieces.motor.Vector;
	using pt.quartz.pieces.motor;
	using pt.quartz.pieces.configurations;
	using pt.quartz.pieces.pieces;



	/// <summary>
	/// Base of every board piece. The two-argument constructor is for pieces placed on a board; the
	/// one-argument form leaves board and typePiece unset, so board lookups on such a piece fail.
	/// </summary>
	public abstract class Piece
	{
		// position
		protected internal Vector position;

		// pieceType 
		public int pieceTypeModified = - 1;
		// Board in wich, this piece is inserted
		protected internal Board board; // Si é do tipo piece fixa não precisa deste atributo
		// TypePiece this represent the type of the piece
		protected internal TypePiece typePiece;


		/// <summary>
		/// Constructor of the comum pieces
		/// </summary>
		/// <param name="position"> position of the piece</param>
		/// <param name="board"> board where this piece is inserted</param>
		/// <param name="typePiece"> type of the piece</param>
		public Piece(Vector position, Board board, TypePiece typePiece) : this(position)
		{
			this.board = board;
			this.typePiece = typePiece;
		}

		/// <summary>
		/// Constructor of the PieceFixa
		/// </summary> 
		/// <param name="position"> position of the piece </param>
		public Piece(Vector position)
		{
			// The position is copied, so moving the caller's Vector later does not move this
			// piece.
			this.position = new Vector(position);
		}
		/// <returns> position of the piece</returns>
		public virtual Vector Position
		{
			get
			{
				return this.position;
			}
		}
		/// <summary>
		/// Return the next piece in the direction
		/// </summary>
		/// <param name="p"> Actual piece </param>
		/// <param name="d"> Direction </param>
		/// <returns>  The next piece in the direction </returns>
		public virtual Piece getNextPiece(Piece p, DirectionVector d)
		{
			// Requires a board; a piece built with the position-only constructor has none.
			return board.getNextPiece(p, d);
		}

		/// <returns> the actions when this piece is moved </returns>
		public abstract Actions ActionsPerMove { get;}

		/// <summary>
		/// Return the actions when the Movimentavel piece will colid with this piece
		/// </summary>
		/// <param name="actions"> Actions of the Movimentaval</param>
		/// <param name="m"> Movimentavel</param>
		/// <param name="directionVetor"> direction of the Movimentavel</param>
		/// <returns> The actions when a piece colide with this </returns>
		public abstract Actions getActionsPerColision(Actions actions, Movimentavel m, DirectionVector directionVetor);

		/// <returns> the type Piece </returns>
		public virtual TypePiece TypePiece
		{
			get
			{
				return this.typePiece;
			}
		}

		/// <returns> if this piece is movimentavel</returns>
		public bool IsMovimentavel()
		{
			// Only the three goal-related types count as movable; PIECE_FIXED and any other type
			// do not.
			return (TypePiece == TypePiece.FORBIDDEN_REACH_GOAL) || (TypePiece == TypePiece.NOT_REQUIRED_REACH_GOAL) || (TypePiece == TypePiece.REQUIRED_REACH_GOAL);
		}

		/// <summary>
		/// Default direction is UP; subclasses may override it.
		/// </summary>
		public virtual DirectionVector DirectionVector
		{
			get
			{
				return new DirectionVector(Direction.UP);
			}
		}

		/// <summary>
		/// Walks upward recursively until it meets a Goal (not blocking), a fixed piece or Crusher
		/// (blocking), or an impeditive Movimentavel. The board must return a non-null piece in
		/// every step, or the recursion dereferences null.
		/// </summary>
		public bool HasAImpeditiveAbove()
		{
			Piece p = board.getNextPiece(this, new DirectionVector(Direction.UP));
			if (p is Goal)
			{
				return false;
			}
			if (p is pieces.PieceFixed || p is Crusher)
			{
				return true;
			}
			if (p is Movimentavel && ((Movimentavel) p).IsImpeditive())
			{
				return true;
			}
			return p.HasAImpeditiveAbove();
		}

		/// <summary>
		/// -1 means "not modified", so the piece's own PieceType is reported.
		/// </summary>
		public int PieceTypeModified
		{
			get
			{
				if (pieceTypeModified == - 1)
				{
					return PieceType;
				}
				return pieceTypeModified;
			}
		}

		/// <summary>
		/// Cycles the type through 0..14, skipping 12, each call starting from the current
		/// PieceTypeModified. Example: type 11 gives 12, which is bumped to 13; type 14 wraps to 0.
		/// </summary>
		public void modifyTypePiece()
		{
			this.pieceTypeModified = (PieceTypeModified + 1) % 15;
			if (pieceTypeModified == 12)
			{
				pieceTypeModified++;
			}
		}

		public abstract bool Clickable {get;}

		public abstract int PieceType {get;}

	}

}
