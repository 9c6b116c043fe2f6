/*
 * Drives the game scene's multiple-windows controller. Opening a window shows the background and
 * disables the hint button, and an id with no prefab in this scene keeps the current window.
 * Asking for the open window's id closes it. A background click closes the window unless the
 * window handles the click itself. Swapping one window for another does not fire the show event
 * again, so one open and one close count once each.
 */
using pt.quartz.pieces.levels;
using pt.quartz.pieces.windows;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WindowsTests : GameTest
{
	[Fact]
	public void WindowsOpenOverTheBackgroundSwapAndCloseByIdOrBackgroundClick()
	{
		Play(LevelsDataAccess.Levels[0]);
		MultipleWindowsController windows = Find<MultipleWindowsController>();
		Button hint = GameObject.Find("Hint").GetComponent<Button>();
		int shows = 0, nones = 0;
		windows.onOneWindowsShow.AddListener(() => shows++);
		windows.onNoWindowsShow.AddListener(() => nones++);

		windows.ExchangeWindow(WindowsID.WON);
		Assert.NotNull(Find<WindowsBackground>());
		Assert.Equal(WindowsID.WON, Find<WindowController>().windowsID);
		Assert.False(hint.interactable);
		windows.ExchangeWindow(WindowsID.OPTIONS); // not a window of this scene
		Settle();
		Assert.Equal(WindowsID.WON, Find<WindowController>().windowsID);

		// The int overload replaces the open window with the requested one, leaving a single
		// window.
		windows.ExchangeWindow((int)WindowsID.MORE_HINTS);
		Settle();
		Assert.Equal(WindowsID.MORE_HINTS, Find<WindowController>().windowsID);
		Assert.Single(Object.FindObjectsOfType<WindowController>());

		windows.ExchangeWindow(WindowsID.MORE_HINTS);
		Settle();
		Assert.Null(Find<WindowController>());
		Assert.True(hint.interactable);
		Assert.Equal(1, shows);
		Assert.Equal(1, nones);

		windows.ExchangeWindow(WindowsID.LOST);
		Find<WindowsBackground>().GetComponent<Button>().onClick.Invoke();
		Settle();
		Assert.Null(Find<WindowController>());

		// With handleBackgroundClick set on the prefab before it opens, the background click goes
		// to the window's own event and the window stays open.
		windows.prefabs.Find(p => p.windowsID == WindowsID.LOST).gameObject.GetComponent<WindowController>().handleBackgroundClick = true;
		windows.ExchangeWindow(WindowsID.LOST);
		int handled = 0;
		Find<WindowController>().onBackgroundClick.AddListener(() => handled++);
		Find<WindowsBackground>().OnClick();
		Settle();
		Assert.Equal(1, handled);
		Assert.Equal(WindowsID.LOST, Find<WindowController>().windowsID);
	}
}
