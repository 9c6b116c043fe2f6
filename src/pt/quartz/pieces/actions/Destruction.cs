using pt.quartz.pieces.motor;
using pt.quartz.pieces.pieces;

namespace pt.quartz.pieces.actions
{
	/// <summary>
	/// Removes a piece pushed into a crusher; the piece keeps the position it had.
	/// </summary>
	public class Destruction : Action
	{
		private Movimentavel piece;

		private Crusher crusher;

		public Destruction (Movimentavel piece, DirectionVector direction, Crusher crusher)
		{
			this.piece = piece;
			this.crusher = crusher;
		}

		public override ActionType ActionType {
			get { return ActionType.DESTRUCTION; }
		}

		public override void execute (Board board)
		{
			board.destructMovimentavel (piece);
		}

		public Movimentavel Piece {
			get { return piece; }
		}

		public Crusher Crusher {
			get { return crusher; }
		}
	}
}
