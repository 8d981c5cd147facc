/*
 * Builds interface menus out of elements placed through Scene, wakes them, then drives them with
 * taps, drags, swipes and the mouse wheel. The tests check the achievement list, the location
 * pages and the special-ability buttons. Start() resets the static game state and replaces
 * IF_Interface.Click with a recorder, so clicks holds the value of every button that fired during
 * the test. Each builder sets IF_Interface.menuID and calls Scene.Wake last, once every field the
 * containers read is in place. Text is checked by comparing a text's mesh uv with those a fresh
 * Probe builds for the expected string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The achievements list, the location choice and the special ability buttons.
/// </summary>
public class ListTests
{
	/// <summary>
	/// One material shared by every element that Vis makes.
	/// </summary>
	static readonly Material Mat = new Material((Shader)null);

	static T Vis<T>(Component p, float x, float y, float w, float h) where T : IF_ElementVisible
	{
		T e = Scene.Element<T>(p, x, y, w, h);
		e.material = Mat;
		return e;
	}

	/// <summary>
	/// n is the number of cells the image can show: 32 icons (one per achievement), one cell for
	/// each check mark, two for the arrow, two for each lock.
	/// </summary>
	static IF_ImageMulti1x1 Multi(Component p, int n)
	{
		IF_ImageMulti1x1 m = Vis<IF_ImageMulti1x1>(p, 0, 0, 10, 10);
		m.rect = new Rect[n];
		return m;
	}

	static Mesh M(Component e) { return e.GetComponent<MeshFilter>().mesh; }

	/// <summary>
	/// Exposes the _uv a text builds for a string, so Shows can compare glyphs without knowing the
	/// font's layout.
	/// </summary>
	class Probe : IF_Text { public Vector2[] Uv(string s) { SetText(s); return _uv; } }

	/// <summary>The text's glyphs are those of s.</summary>
	static bool Shows(IF_Text t, string s)
	{
		Probe p = new GameObject("probe").AddComponent<Probe>();
		Vector2[] want = p.Uv(s);
		UnityEngine.Object.Destroy(p.gameObject);
		// SequenceEqual compares through Vector2.Equals, which is exact, so both texts must
		// produce identical uv.
		return want.SequenceEqual(M(t).uv);
	}

	/// <summary>
	/// Shared by every test in the class. Start clears it before each build.
	/// </summary>
	static List<int> clicks = new List<int>();

	static InterfaceAPvDZ Start(Action setup)
	{
		Scene.New();
		Upgrade.Reset();
		GameLogic.curentLocationNumber = GameLogic.curentLevelNumber = 0;
		GameLogic.isPause = GameLogic.isEnd = GameLogic.isStartingLevel = false;
		clicks.Clear();
		IF_Interface.Click = (a, v) => { clicks.Add(v); return true; };
		if (setup != null) setup();
		return Scene.Interface();
	}

	/// <summary>
	/// Activating a menu and letting one frame run is what makes a container read progress and
	/// reset its view, as the tests rely on.
	/// </summary>
	static void Show(IF_Menu m) { IF_Menu.Activate(m.id); Engine.Frame(); }

	/// <summary>
	/// Presses the pointer at each y for a frame, waits one more frame, then releases at the last
	/// y. Moving between presses is what scrolls.
	/// </summary>
	static void Drag(params float[] ys)
	{
		foreach (float y in ys) { Input.SetPointer(Scene.Pixels(new Vector2(0, y)), true); Engine.Frame(); }
		Engine.Frame();
		Input.SetPointer(Scene.Pixels(new Vector2(0, ys[ys.Length - 1])), false);
		Engine.Frame();
	}

	/// <summary>
	/// The horizontal version: press at from, move to to, hold for two frames, then release.
	/// </summary>
	static void Swipe(float from, float to)
	{
		Input.SetPointer(Scene.Pixels(new Vector2(from, 0)), true); Engine.Frame();
		Input.SetPointer(Scene.Pixels(new Vector2(to, 0)), true); Engine.Frame(); Engine.Frame();
		Input.SetPointer(Scene.Pixels(new Vector2(to, 0)), false); Engine.Frame();
	}

	// ---- achievements list ----

	static IF_Menu achMenu, otherMenu;

	/// <summary>
	/// Builds one template row. The first test expects the container to turn it into 32 rows, so
	/// every row takes the template's layout.
	/// </summary>
	static IF_ContainerAchievement Achievements(Action setup = null)
	{
		InterfaceAPvDZ root = Start(setup);
		achMenu = Scene.Menu(root, IF_MENU_ID.MENU_FLY);
		otherMenu = Scene.Menu(root, IF_MENU_ID.SHOP_1);
		// The list's top edge at y 0 and 3.34 high, as its scroll rules take it.
		IF_ContainerAchievement c = Scene.Element<IF_ContainerAchievement>(achMenu, 0, 167, 500, 334);
		// pos is moved as the list scrolls. At the bottom of the scroll test it stands at -2.22.
		c.pos = Scene.Element<IF_ElementSized>(achMenu, 270, 0, 20, 20).transform;
		IF_ButtonAchievement r = Vis<IF_ButtonAchievement>(c, 0, 0, 500, 140);
		r.anchor = IF_ANCHOR.UpperCenter;
		r.progress = Vis<IF_Circle>(r, -200, 0, 60, 60);
		r.icon = Multi(r, 32);
		r.caption = Vis<IF_Text>(r, 0, -40, 300, 20);
		r.description = Vis<IF_Text>(r, 0, 20, 300, 40);
		r.fButton = Vis<IF_ButtonColor1x1>(r, 150, 0, 40, 40);
		r.tButton = Vis<IF_ButtonColor1x1>(r, 200, 0, 40, 40);
		r.fCheck = Multi(r, 1);
		r.tCheck = Multi(r, 1);
		r.arrow = Multi(r, 2);
		c.list = new[] { r };
		IF_Interface.menuID = achMenu.id;
		Scene.Wake();
		return c;
	}

	/// <summary>
	/// The five lines of an achievement's text in the current language.
	/// </summary>
	static string[] Lines(int i) { return AchievementDesc.list[i].description[(int)Localization_APvDZ.language].Split('\n'); }

	/// <summary>
	/// First throws InvalidOperationException when no row has that achievement.
	/// </summary>
	static IF_ButtonAchievement Row(IF_ContainerAchievement c, ACHIEVEMENT a) { return c.list.First(r => r.index == (int)a); }

	[Fact]
	public void AchievementsListMakes32RowsInOrderEachWithItsOwnTitle()
	{
		IF_ContainerAchievement c = Achievements();

		Assert.Equal(32, c.list.Length);
		for (int i = 0; i < 32; i++)
		{
			IF_ButtonAchievement r = c.list[i];
			// Rows follow CONST.ACHIEVEMENT_ORDER, not enum order. index is the achievement number
			// into AchievementDesc.list.
			Assert.Equal(CONST.ACHIEVEMENT_ORDER[i], r.index);
			Assert.Same(r.transform, r.caption.transform.parent);
			Assert.True(Shows(r.caption, Lines(r.index)[0]), "row " + i);
		}
		// Tapping row 1 opens it, and only that row's description is drawn.
		Scene.Tap(c.list[1]);
		Assert.Same(c.list[1], c.currentOpen);
		Assert.True(c.list[1].description.renderer.enabled);
		Assert.False(c.list[0].description.renderer.enabled);
	}

	[Fact]
	public void AchievementRowsShowProgressIconColourAndTextBeforeOrAfterCompletion()
	{
		IF_ContainerAchievement c = Achievements(() =>
		{
			// 100 completes PUMPKIN. 25 leaves CUCUMBER a quarter done, which gives the quarter
			// turn checked below.
			APvDZ_Progress.UnlockAchievement(ACHIEVEMENT.PUMPKIN, 100);
			APvDZ_Progress.UnlockAchievement(ACHIEVEMENT.CUCUMBER, 25);
		});
		IF_ButtonAchievement done = Row(c, ACHIEVEMENT.PUMPKIN), part = Row(c, ACHIEVEMENT.CUCUMBER);
		string[] d = Lines(done.index), p = Lines(part.index);

		// A completed icon is drawn white, a partial one tinted. A completed ring uses color, a
		// partial one fillColor.
		Assert.Equal(Color.white, M(done.icon).colors[0]);
		Assert.True(Shows(done.description, d[3] + "\n" + d[4]));
		Assert.Equal(done.progress.color, M(done.progress).colors[1]);
		Assert.NotEqual(Color.white, M(part.icon).colors[0]);
		Assert.True(Shows(part.description, p[1] + "\n" + p[2]));
		Assert.Equal(part.progress.fillColor, M(part.progress).colors[1]);
		// A quarter turn from twelve o'clock: the fill edge meets the left side.
		IF_Circle g = part.progress;
		Assert.Equal(g.GetCenter().x - 0.5f * g.size.x, M(g).vertices[8].x, 4);
		Assert.Equal(-g.GetCenter().y, M(g).vertices[8].y, 4);

		// Completed while hidden: the next showing refreshes the row.
		APvDZ_Progress.UnlockAchievement(ACHIEVEMENT.CUCUMBER, 100);
		Show(otherMenu);
		Show(achMenu);
		Assert.Equal(Color.white, M(part.icon).colors[0]);
		Assert.True(Shows(part.description, p[3] + "\n" + p[4]));
		Assert.Equal(part.progress.color, M(part.progress).colors[1]);
	}

	[Fact]
	public void AchievementTapOpensOneRowClosesTheOtherAndRowsMakeRoom()
	{
		IF_ContainerAchievement c = Achievements();
		IF_ButtonAchievement a = c.list[1], b = c.list[2];

		Scene.Tap(a);
		// isSmall 1 marks the open row. Row b, at index 2, then sits at -(0.88 * 2 + 0.56) =
		// -2.32.
		Assert.Equal(1f, a.isSmall);
		// Rows are 0.88 apart, an open one 0.56 more.
		Assert.Equal(-(0.88f * 2 + 0.56f), b.transform.position.y, 4);

		Scene.Tap(b);
		Assert.Same(b, c.currentOpen);
		Assert.Equal(0f, a.isSmall);
		Assert.False(a.description.renderer.enabled);
		Assert.True(b.description.renderer.enabled);

		// Tapping the open row again closes it and leaves no row open.
		Scene.Tap(b);
		Assert.Null(c.currentOpen);
		Assert.Equal(0f, b.isSmall);
		Assert.False(b.description.renderer.enabled);
	}

	[Fact]
	public void AchievementDragAndWheelScrollWithinBoundsAndShowingAgainResets()
	{
		IF_ContainerAchievement c = Achievements();
		Scene.Tap(c.list[1]);

		// Dragging down from the top is clamped, and the offset stays 0.
		Drag(-2f, -3f);
		Assert.Equal(0f, c.offsetList);
		// Dragging one unit up scrolls by 1: the offset is -1, and the first row moves from 0 to y
		// 1.
		Drag(-2f, -1f);
		Assert.Equal(-1f, c.offsetList, 4);
		Assert.Equal(1f, c.list[0].transform.position.y, 4);

		// One row open: 31 rows of 0.88, the last 1.4, less the 3.34 in view.
		float bottom = -(0.88f * 31 + 1.4f - 3.34f);
		// A negative wheel held for three seconds scrolls until the bottom clamps it at -(27.28 +
		// 1.4 - 3.34) = -25.34.
		Input.SetAxis("Mouse ScrollWheel", -1f);
		Scene.Frames(3f);
		Input.SetAxis("Mouse ScrollWheel", 0f);
		Engine.Frame();
		Assert.Equal(bottom, c.offsetList, 4);
		Assert.Equal(-2.22f, c.pos.localPosition.y, 4);

		// Showing the menu again returns the scroll to the top, closes every row and puts row 1
		// back at one spacing, -0.88.
		Show(otherMenu);
		Show(achMenu);
		Assert.Equal(0f, c.offsetList);
		Assert.Null(c.currentOpen);
		Assert.All(c.list, r => Assert.Equal(0f, r.isSmall));
		Assert.False(c.list[1].description.renderer.enabled);
		Assert.Equal(-0.88f, c.list[1].transform.position.y, 4);
	}

	// ---- location choice ----

	static IF_ContainerLocation loc;

	/// <summary>
	/// The buttons are 512 apart, which the container's page positions show as 5.12: page 1 lies at
	/// x -5.12.
	/// </summary>
	static IF_Menu Locations(Action setup)
	{
		InterfaceAPvDZ root = Start(setup);
		IF_Menu menu = Scene.Menu(root, IF_MENU_ID.ROUTES_DESTROYED);
		otherMenu = Scene.Menu(root, IF_MENU_ID.SHOP_1);
		loc = Scene.Element<IF_ContainerLocation>(menu, 0, 0, 1536, 400);
		loc.locationButtons = new IF_ButtonColor1x1[3];
		loc.locationLocks = new IF_ImageMulti1x1[3];
		loc.captionNumber = new IF_Text[3];
		for (int i = 0; i < 3; i++)
		{
			loc.locationButtons[i] = Vis<IF_ButtonColor1x1>(loc, 512 * i, 0, 300, 300);
			loc.locationButtons[i].value = i;
			loc.locationLocks[i] = Multi(loc, 2);
			loc.captionNumber[i] = Vis<IF_Text>(loc, 512 * i, 170, 100, 20);
		}
		loc.points = Enumerable.Range(0, 4).Select(i => Vis<IF_Image1x1>(menu, 40 * i - 60, 250, 20, 20)).ToArray();
		IF_Interface.menuID = menu.id;
		Scene.Wake();
		return menu;
	}

	/// <summary>
	/// Stores 100 points under points_{location}_{level} for the first levels of a location. Both
	/// the location page and the ability buttons read these keys.
	/// </summary>
	static void Done(int location, int levels)
	{
		for (int i = 0; i < levels; i++) PlayerPrefs.SetInt("points_" + location + "_" + i, 100);
	}

	/// <summary>
	/// Locked means the lock image shows cell 1 and the button is drawn in its disabled colour.
	/// </summary>
	static bool Locked(int i)
	{
		return loc.locationLocks[i].index == 1 && M(loc.locationButtons[i]).colors[0].Equals(loc.locationButtons[i].colorDisabled);
	}

	[Fact]
	public void LocationTapBeyondTheRightEdgeSlidesToTheNextLocation()
	{
		Locations(() => Done(0, 15));

		// A tap at x 4.5, past the right edge, starts a slide that has not yet reached page 1.
		// Half a second later it has settled there, and the current location is 1.
		Scene.Tap(new Vector2(4.5f, 0));
		Assert.True(loc.transform.localPosition.x > -5.12f);
		Scene.Frames(0.5f);

		Assert.Equal(-5.12f, loc.transform.localPosition.x, 4);
		Assert.Equal(1, GameLogic.curentLocationNumber);
	}

	[Fact]
	public void LocationLocksAndCaptionsFollowLevelPointsAndTheLiteRule()
	{
		IF_Menu menu = Locations(() => Done(0, 3));
		// Three of 15 levels done. Both later locations are locked, and only the open location's
		// tap is recorded.
		Assert.True(Shows(loc.captionNumber[0], "3/15"));
		Assert.True(Shows(loc.captionNumber[1], "0/15"));
		Assert.True(Locked(1) && Locked(2));
		Scene.Tap(loc.locationButtons[0]);
		Assert.Equal(new[] { 0 }, clicks);

		// Lite build: the 7th level done opens both other locations.
		Done(0, 7);
		Show(otherMenu);
		Show(menu);
		Assert.True(Shows(loc.captionNumber[0], "7/15"));
		Assert.False(Locked(1) || Locked(2));

		// All 15 done: the lite build still counts 7, the full version 15 and keeps only the
		// next location open.
		Done(0, 15);
		Show(otherMenu);
		Show(menu);
		Assert.True(Shows(loc.captionNumber[0], "7/15"));
		// After Unlock the full count of 15 applies.
		Upgrade.Unlock();
		// Current location 1 makes the container open on page 1, at -5.12.
		GameLogic.curentLocationNumber = 1;
		Show(otherMenu);
		Show(menu);
		Assert.True(Shows(loc.captionNumber[0], "15/15"));
		Assert.False(Locked(1));
		Assert.True(Locked(2));
		Assert.Equal(-5.12f, loc.transform.localPosition.x, 4);
		clicks.Clear();
		Scene.Tap(loc.locationButtons[1]);
		Assert.Equal(new[] { 1 }, clicks);

		// Location 2 is still locked, so its tap adds nothing and clicks stays [1].
		GameLogic.curentLocationNumber = 2;
		Show(otherMenu);
		Show(menu);
		Scene.Tap(loc.locationButtons[2]);
		Assert.Equal(new[] { 1 }, clicks);
	}

	[Fact]
	public void LocationSwipeSnapsToAPageInItsDirectionAndLightsItsDot()
	{
		Locations(() => Done(0, 15));
		// The lit dot is white, the others share one grey.
		Color grey = M(loc.points[1]).colors[0];
		Assert.Equal(Color.white, M(loc.points[0]).colors[0]);
		Assert.NotEqual(Color.white, grey);

		// A swipe one unit left moves to the next page and lights its dot. The swipe back returns
		// to page 0.
		Swipe(1f, 0f);
		Scene.Frames(0.5f);
		Assert.Equal(-5.12f, loc.transform.localPosition.x, 4);
		Assert.Equal(1, GameLogic.curentLocationNumber);
		Assert.Equal(Color.white, M(loc.points[1]).colors[0]);
		Assert.Equal(grey, M(loc.points[0]).colors[0]);

		Swipe(0f, 1f);
		Scene.Frames(0.5f);
		Assert.Equal(0f, loc.transform.localPosition.x, 4);
		Assert.Equal(0, GameLogic.curentLocationNumber);
		Assert.Equal(Color.white, M(loc.points[0]).colors[0]);

		// Beyond the left edge on the first page nothing moves.
		Scene.Tap(new Vector2(-4.5f, 0));
		Scene.Frames(0.5f);
		Assert.Equal(0f, loc.transform.localPosition.x, 4);
	}

	// ---- special abilities ----

	static SpecialButton[] Specials(Action setup)
	{
		InterfaceAPvDZ root = Start(setup);
		IF_Menu menu = Scene.Menu(root, IF_MENU_ID.GAME);
		// Buttons run left to right with ids 2, 1, 0. The later tests give s[0] (id 2) first aid,
		// s[1] untouchable and s[2] (id 0) airstrike. Each hint is stored at its button's id.
		root.specButton = new SpecialButton[3];
		root.specHint = new HintBack[3];
		for (int k = 0; k < 3; k++)
		{
			SpecialButton b = Vis<SpecialButton>(menu, 200 * k - 200, 300, 100, 100);
			b.id = 2 - k;
			b.rect = new Rect[3];
			b.specLabel = Vis<IF_Text>(b, 30, 30, 40, 20);
			b.specDot = Vis<IF_Image1x1>(b, 30, 30, 40, 20);
			HintBack h = Vis<HintBack>(menu, 200 * k - 200, 150, 100, 60);
			h.text = Vis<IF_Text>(h, 0, 0, 80, 20);
			h.all = Vis<IF_Image3x3Hole>(h, 0, 0, 100, 60);
			h.hole = Vis<IF_Image3x3>(h, 0, 0, 100, 60);
			h.arrow = Vis<IF_Image1x1>(h, 0, 40, 20, 20);
			b.specHint = root.specHint[2 - k] = h;
			root.specButton[k] = b;
		}
		IF_Interface.menuID = menu.id;
		Scene.Wake();
		return root.specButton;
	}

	static void Unlocked()
	{
		// Levels 0 to 13 of location 0 done, and two of each ability stored.
		Done(0, 14);
		for (int id = 0; id < 3; id++) Upgrade.AddSpec(id, 2);
	}

	static void Level(SpecialButton[] s, int location, int level)
	{
		GameLogic.curentLocationNumber = location;
		GameLogic.curentLevelNumber = level;
		// Every button restarts for the new level, then one frame lets them redraw.
		foreach (SpecialButton b in s) b.StartLevel();
		Engine.Frame();
	}

	/// <summary>
	/// Bare BaseEnemy objects, which are enough for the enemy count.
	/// </summary>
	static void Enemies(int n) { for (int i = 0; i < n; i++) new GameObject("enemy").AddComponent<BaseEnemy>(); }

	[Fact]
	public void SpecialButtonsShowTheirCountsAndAnAirstrikeTapClicks()
	{
		SpecialButton[] s = Specials(Unlocked);
		Enemies(1);
		Level(s, 0, 0);

		foreach (SpecialButton b in s)
		{
			// index 1 is the normal look. 0 hides the button, and 2 is the blink frame.
			Assert.Equal(1, b.index);
			Assert.True(b.specLabel.renderer.enabled);
			Assert.True(Shows(b.specLabel, Upgrade.GetSpec(b.id).ToString()));
		}
		Scene.Tap(s[2]);
		Assert.Equal(new[] { s[2].value }, clicks);
	}

	[Fact]
	public void SpecialButtonsHideOnTheFourLevelsAndUntilTheirLevelHasPoints()
	{
		SpecialButton[] s = Specials(Unlocked);
		foreach (int level in new[] { 13, 29, 34, 42 })
		{
			// Levels counted from one: 29 gives location 28 / 15 = 1 and level 28 % 15 = 13.
			Level(s, (level - 1) / 15, (level - 1) % 15);
			Assert.All(s, b => Assert.Equal(0, b.index));
			Assert.All(s, b => Assert.False(b.specLabel.renderer.enabled || b.specDot.renderer.enabled));
		}
		Level(s, 0, 1);
		Assert.All(s, b => Assert.Equal(1, b.index));

		// Each ability needs points on its own level: first aid 6, untouchable 8, airstrike 14.
		foreach (int needed in new[] { 13, 7, 5 })
		{
			// The cleared points add up from one pass to the next. After key 13 only the airstrike
			// hides, after key 7 the untouchable too, and after key 5 all three.
			PlayerPrefs.SetInt("points_0_" + needed, 0);
			Level(s, 0, 1);
			Assert.Equal(needed == 5 ? 0 : 1, s[0].index);
			Assert.Equal(needed == 13 ? 1 : 0, s[1].index);
			Assert.Equal(0, s[2].index);
		}
		Scene.Tap(s[2]);
		// A hidden airstrike records no click.
		Assert.Empty(clicks);
	}

	[Fact]
	public void AirstrikeNeedsAnEnemyAndFirstAidALostFertilizer()
	{
		SpecialButton[] s = Specials(Unlocked);
		Fertilizer[] f = Enumerable.Range(0, 3).Select(i => new GameObject("f").AddComponent<Fertilizer>()).ToArray();
		Level(s, 0, 0);
		SpecialButton aid = s[0], strike = s[2];

		// With no enemy and no lost fertilizer, both buttons are drawn disabled and ignore taps.
		Assert.Equal(strike.disabledColor, M(strike).colors[0]);
		Assert.Equal(aid.disabledColor, M(aid).colors[0]);
		Scene.Tap(strike);
		Scene.Tap(aid);
		Assert.Empty(clicks);

		Enemies(1);
		// One fertilizer destroyed counts as lost, and one enemy now exists, so both buttons
		// enable and both taps click.
		UnityEngine.Object.Destroy(f[0].gameObject);
		Engine.Frame();
		Assert.Equal(strike.color, M(strike).colors[0]);
		Assert.Equal(aid.color, M(aid).colors[0]);
		Scene.Tap(strike);
		Scene.Tap(aid);
		Assert.Equal(2, clicks.Count);
	}

	[Fact]
	public void AfterTwelveSecondsSevenEnemiesMakeOneFrameBlinkForFourSeconds()
	{
		SpecialButton[] s = Specials(Unlocked);
		Enemies(6);
		// The seventh enemy gets its own object, so that it can be removed later.
		GameObject last = new GameObject("enemy");
		last.AddComponent<BaseEnemy>();
		Level(s, 0, 0);
		SpecialButton strike = s[2], shield = s[1];

		// Equal counts: the airstrike blinks, the untouchable does not.
		float first = -1, end = -1;
		// Seventeen seconds of 1/60 s frames, noting the first and the last frame of the blink.
		for (int f = 1; f <= 60 * 17; f++)
		{
			Engine.Frame();
			if (strike.index == 2) { if (first < 0) first = f / 60f; end = f / 60f; }
			Assert.Equal(1, shield.index);
		}
		// The blink starts near 12 s and lasts about four seconds.
		Assert.InRange(first, 11.9f, 12.1f);
		Assert.InRange(end, 15.6f, 16.1f);

		UnityEngine.Object.Destroy(last);
		// With six enemies, no blink comes for 13 s.
		for (int f = 1; f <= 60 * 13; f++) { Engine.Frame(); Assert.Equal(1, strike.index); }
	}

	[Fact]
	public void ExtraUsesSpendNothingStoredAndUnusedOnesAreKeptOnWin()
	{
		// Takes 3 off untouchable's 2 stored, and its count reads 0 afterwards.
		SpecialButton[] s = Specials(() => { Unlocked(); Upgrade.AddSpec(1, -3); });
		Level(s, 0, 0);
		SpecialButton strike = s[2], shield = s[1];
		int stored = Upgrade.GetSpec(0);

		strike.AddExtra();
		shield.AddExtra();
		Engine.Frame();
		// AddExtra gives two uses that are not taken from storage: the label shows stored + 2.
		Assert.True(Shows(strike.specLabel, (stored + 2).ToString()));
		Assert.Equal(0, Upgrade.GetSpec(1));

		// Uses spend extras first. The airstrike's stored count stays put, and untouchable fails
		// on its third use with none stored.
		Assert.True(Upgrade.UseSpec(0));
		Assert.Equal(stored, Upgrade.GetSpec(0));
		Assert.True(Upgrade.UseSpec(1));
		Assert.True(Upgrade.UseSpec(1));
		Assert.False(Upgrade.UseSpec(1));
		Assert.Equal(0, Upgrade.GetSpec(1));

		strike.WinLevel();
		shield.WinLevel();
		// The one unused airstrike extra is kept on a win, giving stored + 1. Untouchable used
		// both of its extras and keeps 0.
		Assert.Equal(stored + 1, Upgrade.GetSpec(0));
		Assert.Equal(0, Upgrade.GetSpec(1));
	}
}
