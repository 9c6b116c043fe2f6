/*
 * Every kind of board cell, with NONE first at value 0.
 */
namespace pt.quartz.pieces.pieces
{
	public enum TypePiece
	{
		NONE,
		REQUIRED_REACH_GOAL,
		NOT_REQUIRED_REACH_GOAL,
		FORBIDDEN_REACH_GOAL,
		PIECE_FIXED,
		EMPTY_SPACE,
		CRUSHER,
		GOAL
	}
}
