using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PressAndReleaseOnAButtonMakesItsMenuActive()
	{
		Scene.New();
		InterfaceAPvDZ root = Scene.Interface();
		IF_Menu first = Scene.Menu(root, IF_MENU_ID.SHOP_1);
		IF_Menu second = Scene.Menu(root, IF_MENU_ID.SHOP_2);
		IF_ButtonColor1x1 button = Scene.Element<IF_ButtonColor1x1>(first, 0, 0, 200, 100);
		button.menuID = IF_MENU_ID.SHOP_2;
		IF_Interface.menuID = IF_MENU_ID.SHOP_1;
		Scene.Wake();
		Assert.Same(first, IF_Menu.active);

		Scene.Tap(button);

		Assert.Same(second, IF_Menu.active);
		Assert.False(first.gameObject.active);
		Assert.True(second.gameObject.active);
	}
}
