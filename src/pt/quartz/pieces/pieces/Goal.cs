/*
 * The goal sits at (0, -1), outside the playing rows, and the copy constructor keeps the original
 * goal's position. Pieces forbidden from reaching it cancel the move on contact; every other
 * moving piece gets a MovementGoalArrival. It is not clickable.
 */
using pt.quartz.pieces.motor;
using pt.quartz.pieces.actions;

namespace pt.quartz.pieces.pieces
{
    public class Goal : Piece
    {

        public Goal(Board board, int positionY) : base(new Vector(0, -1), board, TypePiece.GOAL)
        {
        }

        public Goal(Goal goal, Board board) : base(new Vector(goal.position), board, TypePiece.GOAL)
        {
        }

        public override Actions ActionsPerMove
        {
            get
            {
                return null;
            }
        }

		public override Actions getActionsPerColision(Actions actions, Movimentavel m, DirectionVector directionMovement)
        {
			if (m.TypeMovimentavel == TypeMovimentavel.FORBIDDEN_REACH_GOAL)
            {
				actions.cancel();
			}
			else
			{
				actions.AddLast(new MovementGoalArrival(m, directionMovement));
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
                return 100;
            }
        }
    }
}
