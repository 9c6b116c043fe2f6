/*
 * The app's type, one of FREE, PAID and PLAY.
 */
namespace pt.quartz.pieces.control
{
	public enum AppType
	{
		FREE,
		PAID,
		PLAY
	}
}
