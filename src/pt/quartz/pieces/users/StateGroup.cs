/*
 * A group is locked by payment, locked by progress, or unlocked.
 */
namespace pt.quartz.pieces.users
{
	public enum StateGroup
	{
		LOCKED_PAID,
		LOCKED_PROGRESS,
		UNLOCKED
	}
}
