/*
 * Names the game's windows: won, lost, more hints and options.
 */
namespace pt.quartz.pieces.windows
{
	public enum WindowsID
	{
		WON,
		LOST,
		MORE_HINTS,
		OPTIONS
	}
}
