using pt.quartz.pieces.motor;
using pt.quartz.pieces.pieces;

namespace pt.quartz.pieces.actions
{
	/// <summary>
	/// Moves the piece one cell in the direction of the click, which for a pushed piece is the
	/// pusher's direction.
	/// </summary>
	public class Movement : Action
	{
		private Movimentavel piece;

		private DirectionVector direction;

		private Vector originalPosition;

		public Movement (Movimentavel piece, DirectionVector direction)
		{
			this.piece = piece;
			this.direction = direction;
			// A copy, since the piece's position changes when the action runs.
			this.originalPosition = new Vector (piece.Position);
		}

		public override ActionType ActionType {
			get { return ActionType.MOVEMENT; }
		}

		public override void execute (Board board)
		{
			board.moveMovimentavel (piece, piece.Position.sum (direction));
		}

		public Vector OriginalPosition {
			get { return originalPosition; }
		}

		public Movimentavel Piece {
			get { return piece; }
		}
	}
}
