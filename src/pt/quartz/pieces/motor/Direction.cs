/*
 * Four directions, clockwise from UP, with codes 0 to 3.
 */
namespace pt.quartz.pieces.motor
{
	public enum Direction
	{
		UP,
		RIGHT,
		DOWN,
		LEFT
	}
}
