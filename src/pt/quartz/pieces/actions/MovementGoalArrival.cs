using pt.quartz.pieces.motor;
using pt.quartz.pieces.pieces;

namespace pt.quartz.pieces.actions
{
	/// <summary>
	/// The move from row 0 into the goal row, -1.
	/// </summary>
	public class MovementGoalArrival : Movement
	{
		public MovementGoalArrival (Movimentavel piece, DirectionVector direction) : base (piece, direction)
		{
		}

		public override ActionType ActionType {
			get { return ActionType.MOVEMENT_GOAL_ARRIVE; }
		}
	}
}
