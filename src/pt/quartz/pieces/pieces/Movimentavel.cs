/*
 * A clickable piece that moves one cell at a time in a fixed direction, and whose type decides
 * whether it must, may or must not reach the goal. A move is planned, not carried out here:
 * ActionsPerMove asks the next piece ahead how it reacts, and each piece's getActionsPerColision
 * adds movements or destructions to the shared Actions, or cancels it. When this piece is hit, it
 * first tries to push itself onward and adds the pusher's movement only if nothing cancelled, so
 * chains are resolved from the front. The stuck predicates test position against board edges and
 * corners, combined with direction and colour.
 */
using pt.quartz.pieces.motor;
using pt.quartz.pieces.actions;

namespace pt.quartz.pieces.pieces
{
    public class Movimentavel : Piece
    {

        /// <summary>
        /// Built from direction in each constructor; moveToNextSpace adds it to position.
        /// </summary>
        protected DirectionVector directionVector;
        protected Direction direction;

        private TypeMovimentavel typePiece;

        /// <summary>
        /// The base piece type comes from ToTypePiece, so each kind of moving piece has its own
        /// TypePiece.
        /// </summary>
        public Movimentavel(Vector position, Board tabuleiro, TypeMovimentavel tipoPeca, Direction sentido) : base(position, tabuleiro, ToTypePiece(tipoPeca))
        {
            this.typePiece = tipoPeca;
            this.direction = sentido;
            this.directionVector = new DirectionVector(sentido);
        }

        public Movimentavel(Vector postion, TypeMovimentavel typePiece, Direction direction) : base(postion)
        {
            this.typePiece = typePiece;
            this.direction = direction;
            this.directionVector = new DirectionVector(direction);
        }

		public virtual Vector Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}

        public override DirectionVector DirectionVector
        {
            get
            {
                return directionVector;
            }
        }

        public virtual Direction Direction
        {
            get
            {
                return direction;
            }
        }

        public virtual TypeMovimentavel TypeMovimentavel
        {
            get
            {
                return typePiece;
            }

        }

        /// <summary>
        /// One step: the direction vector is added to the position, e.g. (2, 3) with (1, 0) becomes
        /// (3, 3).
        /// </summary>
        public virtual void moveToNextSpace()
        {
            Position = position.sum(directionVector);
        }

        public override Actions ActionsPerMove
        {
            get
            {
                Actions actions = new Actions();

                Piece piece = getNextPiece(this, directionVector);

                // Nothing ahead means a free step, so a single Movement is the whole plan.
                if (piece == null)
                {
                    actions.AddFirst(new Movement(this, directionVector));
                }
                else
                {
                    piece.getActionsPerColision(actions, this, directionVector);
                }

                return actions;
            }
        }

		/// <summary>
		/// Called when m moves into this piece, which then tries to move the same way. Example: A
		/// pushes B and B faces an EmptySpace; the list becomes [B moves, A moves]. If B is a
		/// required-goal piece hitting a Crusher, the list is cancelled and A's move is never
		/// added.
		/// </summary>
		public override Actions getActionsPerColision(Actions actions, Movimentavel m, DirectionVector directionMovement)
        {
			// Nothing ahead counts as free, as for a clicked piece.
			Piece piece = getNextPiece(this, directionMovement);

			if (piece == null)
			{
				actions.AddLast(new Movement(this, directionMovement));
			}
			else
			{
				piece.getActionsPerColision(actions, this, directionMovement);
			}

			// The pusher advances only if every piece ahead could move, so no piece ends up
			// overlapping another.
			if (!actions.Canceled)
			{
				actions.AddLast(new Movement(m, directionMovement));
			}

			return actions;
        }

        public override bool Clickable
        {
            get { return true; }
        }


        /// <summary>
        /// Any value outside the three listed types maps to TypePiece.NONE.
        /// </summary>
        public static TypePiece ToTypePiece(TypeMovimentavel typeMovimentavel)
        {
            TypePiece tipoPeca = TypePiece.NONE;
            switch (typeMovimentavel)
            {
                case TypeMovimentavel.REQUIRED_REACH_GOAL:
                    tipoPeca = TypePiece.REQUIRED_REACH_GOAL;
                    break;
                case TypeMovimentavel.NOT_REQUIRED_REACH_GOAL:
                    tipoPeca = TypePiece.NOT_REQUIRED_REACH_GOAL;
                    break;
                case TypeMovimentavel.FORBIDDEN_REACH_GOAL:
                    tipoPeca = TypePiece.FORBIDDEN_REACH_GOAL;
                    break;
                default:
                    break;
            }

            return tipoPeca;
        }

        public override int PieceType
        {
            get
            {
                // Codes from 0 to 11 by type and direction; the order of directions differs per
                // type. Example: a not-required piece moving DOWN gives 7 and LEFT gives 6, while
                // a forbidden piece moving RIGHT gives 8. LEFT is reached by elimination in each
                // case.
                switch (typePiece)
                {
                    case TypeMovimentavel.REQUIRED_REACH_GOAL:
                        return direction == Direction.UP ? 0 : direction == Direction.RIGHT ? 1 : direction == Direction.DOWN ? 2 : 3;

                    case TypeMovimentavel.NOT_REQUIRED_REACH_GOAL:
                        return direction == Direction.UP ? 4 : direction == Direction.RIGHT ? 5 : direction == Direction.DOWN ? 7 : 6;

                    case TypeMovimentavel.FORBIDDEN_REACH_GOAL:
                        return direction == Direction.UP ? 9 : direction == Direction.RIGHT ? 8 : direction == Direction.DOWN ? 10 : 11;

                    default:

                        break;
                }


                // Returned for a type matching no case above.
                return -1;
            }
        }


		/// <summary>
		/// A required-goal piece on the last row that does not face up.
		/// </summary>
		public bool IsGreenStuckOnLastLine()
		{
			return typePiece == TypeMovimentavel.REQUIRED_REACH_GOAL && IsStuckOnLastLine();
		}

		/// <summary>
		/// True only for a required-goal piece that faces the side column it sits on and has an
		/// impeditive piece above it.
		/// </summary>
		public bool IsGreenAndImpeditiveBlockStuckOnLateralColumn()
        {
			if (!IsGreen())
			{
				return false;
			}
            if (IsStuckOnLeftColumn() || IsStuckOnRightColumn())
			{
				if (HasAImpeditiveAbove())
				{
					return true;
				}
            }
            return false;
        }

        public bool IsStuckOnLastLine()
        {
            // Any direction other than UP counts, so a piece on the last row facing down, left or
            // right is reported.
            return position.y == board.Height - 1 && !IsMoveUpPiece();
        }

        public bool IsStuckOnLeftColumn()
        {
            // On the leftmost column and facing left, so each step points off the board.
            return position.x == 0 && IsMoveLeftPiece();
        }

        public bool IsStuckOnRightColumn()
        {
            return position.x == board.Widht - 1 && IsMoveRightPiece();
        }

        /// <summary>
        /// Only the corner checks are used here; edge checks such as IsStuckOnLastLine are
        /// separate.
        /// </summary>
        public bool IsStuck()
        {
            return IsStuckOnCorner();
        }

        public bool IsMoveUpPiece()
        {
            return direction == Direction.UP;
        }

        public bool IsMoveLeftPiece()
        {
            return direction == Direction.LEFT;
        }

        public bool IsMoveRightPiece()
        {
            return direction == Direction.RIGHT;
        }

        public bool IsMoveDownPiece()
        {
            return direction == Direction.DOWN;
        }

        public bool IsGreen()
        {
            return typePiece == TypeMovimentavel.REQUIRED_REACH_GOAL;
        }

        public bool IsRed()
        {
            return typePiece == TypeMovimentavel.FORBIDDEN_REACH_GOAL;
        }

        public bool IsImpeditive()
        {
            // A forbidden-goal piece pressed against the side column it faces.
            return typePiece == TypeMovimentavel.FORBIDDEN_REACH_GOAL && (IsStuckOnLeftColumn() || IsStuckOnRightColumn());
        }

        public bool IsStuckOnCorner()
        {
            // The bottom corners apply to any type; the two top-corner checks return true only for
            // forbidden-goal pieces.
            return IsStuckOnLeftBottomCorner() || IsStuckOnRightBottomCorner() || IsStuckOnRightTopCorner() || IsStuckOnLeftTopCorner();
        }

        public bool IsStuckOnLeftBottomCorner()
        {
            // At the corner, facing either of its two walls counts as stuck.
            if (IsOnPostion(board.leftBottomCorner))
            {
                return IsMoveLeftPiece() || IsMoveDownPiece();
            }
            return false;
        }

        public bool IsStuckOnRightBottomCorner()
        {
            if (IsOnPostion(board.rightBottomCorner))
            {
                return IsMoveRightPiece() || IsMoveDownPiece();
            }
            return false;
        }

        public bool IsStuckOnRightTopCorner()
        {
            if (!IsRed())
            {
                return false;
            }
            if (IsOnPostion(board.rightTopCorner))
            {
                return IsMoveRightPiece() || IsMoveUpPiece();
            }
            return false;
        }

        public bool IsStuckOnLeftTopCorner()
        {
            if (!IsRed())
            {
                return false;
            }
            if (IsOnPostion(board.leftTopCorner))
            {
                return IsMoveLeftPiece() || IsMoveUpPiece();
            }
            return false;
        }

        public bool IsOnPostion(Vector position)
        {
            // Compares with Vector.Equals rather than by reference, so an equal vector taken from
            // the board matches.
            return this.position.Equals(position);
        }

    }
}
