/*
 * The kinds of step an Action can perform on a board.
 */
namespace pt.quartz.pieces.actions
{
	public enum ActionType
	{
		MOVEMENT,
		MOVEMENT_GOAL_ARRIVE,
		DESTRUCTION
	}
}
