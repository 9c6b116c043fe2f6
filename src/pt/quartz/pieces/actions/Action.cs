using pt.quartz.pieces.motor;

namespace pt.quartz.pieces.actions
{
	/// <summary>
	/// One step of a click, run on the board in the order of its Actions.
	/// </summary>
	public abstract class Action
	{
		public abstract ActionType ActionType { get; }

		public abstract void execute (Board board);
	}
}
