/*
 * Checks that ListToDic keys plain-class entries by the named field, and that DicToList returns
 * them as object but gives null when asked for a type they are not.
 */
using System.Collections.Generic;
using pt.quartz.pieces.windows;
using pt.quartz.utils;
using Xunit;

public class CollectionsUtilsTests
{
	[Fact]
	public void EntriesOfAPlainClassAreKeyedAndListedAsABaseType()
	{
		List<WindowsIDGameObject> entries = new List<WindowsIDGameObject> { new WindowsIDGameObject { windowsID = WindowsID.WON } };
		Dictionary<object, object> byId = CollectionsUtils.ListToDic<WindowsIDGameObject, object>(entries, "windowsID");
		Assert.Same(entries[0], byId[WindowsID.WON]);
		Assert.Same(entries[0], CollectionsUtils.DicToList<object, object>(byId)[0]);
		Assert.Null(CollectionsUtils.DicToList<object, string>(byId)[0]);
	}
}
