/*
 * A fixed obstacle that cannot be clicked or moved and destroys pieces pushed into it. A piece
 * that must reach the goal is the exception: its arrival cancels the whole move, so such a piece
 * is never destroyed here.
 */
using pt.quartz.pieces.motor;
using pt.quartz.pieces.actions;

namespace pt.quartz.pieces.pieces
{
    public class Crusher : Piece
    {
        public Crusher(Vector posicao, Board tabuleiro)
            : base(posicao, tabuleiro, TypePiece.CRUSHER)
        {
        }

        public Crusher(Vector posicao)
            : base(posicao)
        {
        }

        /// <summary>
        /// A cancelled Actions, so any attempt to move this piece on its own does nothing.
        /// </summary>
        public override Actions ActionsPerMove
        {
            get
            {
                Actions actions = new Actions();
                actions.cancel();

                return actions;
            }
        }

        public override Actions getActionsPerColision(Actions actions, Movimentavel m, DirectionVector sentidoMovimento)
        {

			// Cancelling stops the entire push chain, including the pieces behind the one that
			// hit.
			if (m.TypeMovimentavel == TypeMovimentavel.REQUIRED_REACH_GOAL)
            {
                actions.cancel();
			}
			else
			{
				actions.AddLast(new Destruction(m, sentidoMovimento, this));
			}

            return actions;
        }

        public override bool Clickable
        {
            get
            {
                return false;
            }
        }


        public override int PieceType
        {
            get
            {
                return 14;
            }
        }
    }
}
