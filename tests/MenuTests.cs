/*
 * Exercises the menu layer through the Scene, Engine and Input test harness. Each test builds an
 * interface root with menus and buttons, sets IF_Interface.menuID, wakes the scene, then drives
 * taps, pointer moves, key presses and frames and checks which IF_Menu is active or shown as the
 * pop-up. IF_Menu.active, IF_Menu.activePopup, IF_Interface.menuID and IF_Interface.Click are
 * static, so every test begins with Scene.New. The menu named in IF_Interface.menuID before
 * Scene.Wake is the one active afterwards.
 */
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

		// A tap presses and releases on the button. Switching makes the target menu active and
		// deactivates the old menu's GameObject.
		Scene.Tap(button);

		Assert.Same(second, IF_Menu.active);
		Assert.False(first.gameObject.active);
		Assert.True(second.gameObject.active);

		// A 1x3 button switches too while no click handler is set.
		IF_ButtonColor1x3 back = Scene.Element<IF_ButtonColor1x3>(second, 0, 0, 200, 100);
		back.material = new Material((Shader)null);
		back.menuID = IF_MENU_ID.SHOP_1;
		// This button is made after Wake, so one frame runs before it is tapped.
		Engine.Frame();
		Scene.Tap(back);
		Assert.Same(first, IF_Menu.active);
	}

	/// <summary>
	/// Places a 200 by 100 1x1 button in the menu at horizontal offset x, with a null-shader
	/// material, aimed at the menu to.
	/// </summary>
	static IF_ButtonColor1x1 Button(IF_Menu menu, float x, IF_MENU_ID to)
	{
		IF_ButtonColor1x1 b = Scene.Element<IF_ButtonColor1x1>(menu, x, 0, 200, 100);
		b.material = new Material((Shader)null);
		b.menuID = to;
		return b;
	}

	/// <summary>
	/// Reads the first vertex colour of the element's mesh, which the disabled and hover checks
	/// compare with the button's colour fields.
	/// </summary>
	static Color Colour(Component c)
	{
		return c.GetComponent<MeshFilter>().mesh.colors[0];
	}

	[Fact]
	public void ALevelLoadShowsTheMenuIdAndAnEarthquakeButtonTakesNoPress()
	{
		Scene.New();
		InterfaceAPvDZ root = Scene.Interface();
		IF_Menu menu = Scene.Menu(root, IF_MENU_ID.SHOP_1);
		IF_Menu next = Scene.Menu(root, IF_MENU_ID.SHOP_2);
		EarhtQuakeButton quake = Scene.Element<EarhtQuakeButton>(menu, 0, 0, 200, 100);
		quake.menuID = IF_MENU_ID.SHOP_2;
		IF_Interface.menuID = IF_MENU_ID.SHOP_1;
		Scene.Wake();

		// Although this button is aimed at SHOP_2, the tap leaves SHOP_1 active.
		Scene.Tap(quake);
		Assert.Same(menu, IF_Menu.active);

		IF_Interface.menuID = IF_MENU_ID.SHOP_2;
		// The level load plus one frame make the menu named by IF_Interface.menuID active.
		Application.LoadLevelAsync("next");
		Engine.Frame();
		Assert.Same(next, IF_Menu.active);
	}

	[Fact]
	public void PopupGrowsInOverTheMenuAndTakesThePresses()
	{
		Scene.New();
		InterfaceAPvDZ root = Scene.Interface();
		IF_Menu menu = Scene.Menu(root, IF_MENU_ID.SHOP_1);
		IF_Menu popup = Scene.Menu(root, IF_MENU_ID.SHOP_2);
		// SHOP_3 gives the button under the pop-up a real target, so if the tap went through,
		// SHOP_3 would become active.
		Scene.Menu(root, IF_MENU_ID.SHOP_3);
		IF_ButtonColor1x1 open = Button(menu, -300, IF_MENU_ID.SHOP_2);
		// With popup set, the tap shows SHOP_2 over SHOP_1 instead of replacing it.
		open.popup = true;
		IF_ButtonColor1x1 under = Button(menu, 300, IF_MENU_ID.SHOP_3);
		Transform child = Button(popup, -300, IF_MENU_ID.NONE).transform;
		IF_Interface.menuID = IF_MENU_ID.SHOP_1;
		Scene.Wake();

		Scene.Tap(open);
		Assert.Same(menu, IF_Menu.active);
		Assert.Same(popup, IF_Menu.activePopup);
		Assert.True(menu.gameObject.active && popup.gameObject.active);
		// The pop-up sits at z -2 and its child starts below full scale.
		Assert.Equal(-2f, popup.transform.localPosition.z);
		Assert.True(child.localScale.x < 1);
		// Over 0.25 s: past full size near the end (peak 1/0.91 at 0.77), then exactly full.
		Scene.Frames(0.2f);
		// Frames advance simulated time: 0.2 s puts the scale above 1.05, and 0.25 s in total
		// lands it on 1.
		Assert.True(child.localScale.x > 1.05f);
		Scene.Frames(0.05f);
		Assert.InRange(child.localScale.x, 0.999f, 1.001f);

		// While the pop-up is up, a tap on a menu button beneath it changes nothing.
		Scene.Tap(under);
		Assert.Same(menu, IF_Menu.active);
		Assert.Same(popup, IF_Menu.activePopup);

		// Hiding every menu forgets the pop-up, so it can show again.
		IF_Menu.DeactivateAll();
		Assert.Null(IF_Menu.activePopup);
		IF_Menu.Activate(IF_MENU_ID.SHOP_2, true);
		Assert.True(popup.gameObject.active);
	}

	[Fact]
	public void RefusedClickDefersTheMenuAndEscapeClicksTheEscButton()
	{
		Scene.New();
		InterfaceAPvDZ root = Scene.Interface();
		IF_Menu menu = Scene.Menu(root, IF_MENU_ID.SHOP_1);
		Scene.Menu(root, IF_MENU_ID.SHOP_2);
		Scene.Menu(root, IF_MENU_ID.SHOP_3);
		// Escape passes over this earlier button without ESC.
		Button(menu, -300, IF_MENU_ID.SHOP_3);
		IF_ButtonColor1x1 b = Button(menu, 0, IF_MENU_ID.SHOP_2);
		b.action = IF_ACTION.BUY_PLANT;
		b.value = 7;
		b.ESC = true;
		string got = null;
		// Click returns false, refusing the action. The menu stays on SHOP_1, but
		// IF_Interface.menuID still takes the button's target.
		IF_Interface.Click = (a, v) => { got = a + " " + v; return false; };
		IF_Interface.menuID = IF_MENU_ID.SHOP_1;
		Scene.Wake();

		Scene.Tap(b);
		Assert.Equal("BUY_PLANT 7", got);
		Assert.Same(menu, IF_Menu.active);
		Assert.Equal(IF_MENU_ID.SHOP_2, IF_Interface.menuID);

		IF_Interface.Click = null;
		// With Click cleared, Escape on the next frame clicks the ESC-flagged button, which now
		// switches to SHOP_2.
		Input.SetKey(KeyCode.Escape, true);
		Engine.Frame();
		Assert.Equal(IF_MENU_ID.SHOP_2, IF_Menu.active.id);
	}

	[Fact]
	public void DisabledButtonIgnoresThePressAndLeavingUnhighlights()
	{
		Scene.New();
		InterfaceAPvDZ root = Scene.Interface();
		IF_Menu menu = Scene.Menu(root, IF_MENU_ID.SHOP_1);
		Scene.Menu(root, IF_MENU_ID.SHOP_2);
		IF_ButtonColor1x1 b = Button(menu, 0, IF_MENU_ID.SHOP_2);
		IF_Interface.menuID = IF_MENU_ID.SHOP_1;
		Scene.Wake();

		b.SetDisable(true);
		Scene.Tap(b);
		Assert.Same(menu, IF_Menu.active);
		// A disabled button keeps its menu and shows colorDisabled.
		Assert.Equal(b.colorDisabled, Colour(b));

		b.SetDisable(false);
		// Holding the pointer over the button shows colorOver. Dragging off to (3, 3) while still
		// pressed restores color, and releasing there switches nothing.
		Input.SetPointer(Scene.Pixels(Vector2.zero), true);
		Engine.Frame();
		Assert.Equal(b.colorOver, Colour(b));
		Vector2 off = Scene.Pixels(new Vector2(3, 3));
		Input.SetPointer(off, true);
		Engine.Frame();
		Assert.Equal(b.color, Colour(b));
		Input.SetPointer(off, false);
		Engine.Frame();
		Assert.Same(menu, IF_Menu.active);
	}

	[Fact]
	public void ClickSoundPlaysTheClipAndStops()
	{
		Scene.New();
		InterfaceAPvDZ root = Scene.Interface();
		root.clickSound = new AudioClip[] { new AudioClip(), new AudioClip() };
		root.clickSource = root.gameObject.AddComponent<AudioSource>();
		Scene.Wake();

		// An index plays that clip on clickSource, and -1 stops it.
		root.ClickSound(1);
		Assert.Same(root.clickSound[1], root.clickSource.clip);
		Assert.True(root.clickSource.isPlaying);
		root.ClickSound(-1);
		Assert.False(root.clickSource.isPlaying);
	}
}
