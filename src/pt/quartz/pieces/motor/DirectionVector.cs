/*
 * Turns a Direction into a one-cell step on the grid, where y grows downward so UP is (0, -1), and
 * keeps an integer code for it.
 */
namespace pt.quartz.pieces.motor
{
	public class DirectionVector : Vector
	{

		private int direction;

		public DirectionVector(Direction sentido):base(){
			switch (sentido) {
			case pt.quartz.pieces.motor.Direction.UP:
				this.x = 0;
				this.y = -1;
				this.direction = 0;
				break;
			case pt.quartz.pieces.motor.Direction.RIGHT:
				this.x = 1;
				this.y = 0;
				this.direction = 3;
				break;
			case pt.quartz.pieces.motor.Direction.DOWN:
				this.x = 0;
				this.y = 1;
				this.direction = 2;
				break;
			case pt.quartz.pieces.motor.Direction.LEFT:
				this.x = -1;
				this.y = 0;
				this.direction = 1;
				break;
			// Any other value keeps the base constructor's coordinates and leaves the code at 0,
			// the same code as UP.
			default: 
				break;
			}
		}

		public int Direction {
			get {
				return direction;
			}
		}
	}
}
