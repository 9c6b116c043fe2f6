using pt.quartz.pieces.actions;
using pt.quartz.pieces.motor;

namespace pt.quartz.pieces.pieces
{
	using Actions = pt.quartz.pieces.actions.Actions;
	using Vector = pt.quartz.pieces.motor.Vector;

	/// <summary>
	/// Class PieceFixa
	/// </summary>
	/// <seealso cref= Piece </seealso>
	public class PieceFixed : Piece
	{

		/// <summary>
		/// constructor of the PieceFixa
		/// </summary>
		/// <param name="position"> position of the piece </param>
		/// <param name="board"> board where this piece is inserted </param>
		public PieceFixed(Vector position, Board board) : base(position, board, TypePiece.PIECE_FIXED)
		{
		}

		/// <summary>
		/// constructor of the PieceFixa
		/// </summary>
		/// <param name="position"> position of the piece </param>
		public PieceFixed(Vector position) : base(position)
		{
		}

		/// <summary>
		/// A fixed piece never moves: every move request returns cancelled actions.
		/// </summary>
		public override Actions ActionsPerMove
		{
			get
			{
				Actions a = new Actions();
				a.cancel();
				return a;
			}
		}


		/// <summary>
		/// Return the actions when the Movimentavel piece will colid with this piece
		/// </summary>
		/// <param name="acoes"> Actions of the Movimentaval</param>
		/// <param name="m"> Movimentavel</param>
		/// <param name="sentidoMovimento"> direction of the Movimentavel</param>
		/// <returns> The actions when a piece colide with this </returns>
		public override Actions getActionsPerColision(Actions acoes, Movimentavel m, DirectionVector sentidoMovimento)
		{
			// Any collision with a fixed piece cancels the mover's actions in place and returns
			// the same object.
			acoes.cancel();
			return acoes;
		}

		public override bool Clickable
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Fixed pieces report type 13, the value modifyTypePiece can also yield after skipping 12.
		/// </summary>
		public override int PieceType
		{
			get
			{
				return 13;
			}
		}
	}

}
