/*
 * A level is locked, unlocked, or already played.
 */
namespace pt.quartz.pieces.users
{
	public enum StateLevel
	{
		LOCKED,
		UNLOCKED,
		PLAYED
	}
}
