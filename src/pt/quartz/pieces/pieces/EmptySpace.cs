/*
 * A free cell: a piece entering it gets a plain Movement in the current direction. The cell itself
 * refuses to move and cannot be clicked.
 */
using pt.quartz.pieces.actions;
using pt.quartz.pieces.motor;

namespace pt.quartz.pieces.pieces
{
    public class EmptySpace : Piece
    {
        public EmptySpace(Vector position, Board board) : base(position, board, TypePiece.EMPTY_SPACE)
        {
        }

        public override Actions ActionsPerMove
        {
            get
            {
                Actions actions = new Actions();
                actions.cancel();
                return actions;
            }
        }

        public override Actions getActionsPerColision(Actions acoes, Movimentavel m, DirectionVector sentidoMovimento)
        {
            // Appended at the end, so in a push chain the piece nearest this free cell is recorded
            // before the pieces behind it.
            acoes.AddLast(new Movement(m, sentidoMovimento));
            return acoes;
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
                return 12;
            }
        }
    }
}
