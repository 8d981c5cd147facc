/*
 * Tests for the shop, coins, paid purchases, saved progress and the events logged in
 * FlurryBinding.events. Each scene test first calls Build, which resets the save and Upgrade's
 * static state through Reload. Build also clears the static fields in ShopStat, ShopLogic and
 * GameLogic, then assembles the briefing interface from Scene helpers. The tests then drive the
 * shop through IF_Interface.Click, taps and pointer frames, and assert on Upgrade, PlayerPrefs,
 * the active menu and popup, and the rendered text. Dispose leaves a fresh save so that static
 * state does not carry into the next test.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop list, buying with coins, paid purchases, saved progress and shop analytics,
/// in a briefing scene whose BriefingCamera routes the shop's clicks to ShopLogic.
/// </summary>
public class ShopTests : IDisposable
{
	/// <summary>
	/// One material shared by every visible element in every test, so each element has something to
	/// render its mesh with.
	/// </summary>
	static readonly Material Mat = new Material(null);
	/// <summary>
	/// Set by Build; the helpers Spec and Row read ui and shop, so Build assigns them before
	/// creating those parts.
	/// </summary>
	InterfaceAPvDZ ui;
	IF_ContainerShop shop;
	/// <summary>
	/// Holds the rows in the same order as the indices passed to Build, so rows[k] is the k-th
	/// index given, not shop entry k.
	/// </summary>
	IF_ButtonShop[] rows;

	/// <summary>
	/// Runs Upgrade's static initialiser again, as a new start of the game does (invoking it by
	/// reflection only runs it once, so it is called from emitted code).
	/// </summary>
	static readonly Action Reload = MakeReload();

	static Action MakeReload()
	{
		// Owning the method by Upgrade and passing true to skip visibility checks lets the emitted
		// IL call Upgrade's private static constructor directly.
		DynamicMethod m = new DynamicMethod("Reload", null, null, typeof(Upgrade), true);
		ILGenerator il = m.GetILGenerator();
		// Calls the type initializer like an ordinary method, so every call of the delegate reruns
		// it and rereads the saved values.
		il.Emit(OpCodes.Call, typeof(Upgrade).TypeInitializer);
		il.Emit(OpCodes.Ret);
		return (Action)m.CreateDelegate(typeof(Action));
	}

	/// <summary>
	/// Creates a sized element under the parent at the given position, 100 by 40 by default, and
	/// gives it the shared material.
	/// </summary>
	static T Vis<T>(Component p, float x = 0, float y = 0, float w = 100, float h = 40) where T : IF_ElementVisible
	{
		T e = Scene.Element<T>(p, x, y, w, h);
		e.material = Mat;
		return e;
	}

	static IF_ImageMulti1x1 Multi(Component p, int index = 0)
	{
		IF_ImageMulti1x1 m = Vis<IF_ImageMulti1x1>(p);
		// Gives the image thirteen rect slots so that any index the shop code sets stays inside
		// the array.
		m.rect = new Rect[13];
		m.index = index;
		return m;
	}

	static IF_ButtonColor1x1 Button(IF_Menu m, float x, IF_ACTION action = IF_ACTION.NONE)
	{
		// Places the popup button at height 200 with a size of 100 by 60; its action defaults to
		// NONE, so only the buttons given an action send one.
		IF_ButtonColor1x1 b = Vis<IF_ButtonColor1x1>(m, x, 200, 100, 60);
		b.action = action;
		return b;
	}

	/// <summary>
	/// A shop row as the scene holds it: its parts as children, the lock showing open, and a buy
	/// button whose action and value match the row.
	/// </summary>
	IF_ButtonShop Row(int index)
	{
		// Each row is a 600 by 300 element in the shop container, so Build must assign shop before
		// rows are created.
		IF_ButtonShop r = Scene.Element<IF_ButtonShop>(shop, 0, 0, 600, 300);
		r.anchor = IF_ANCHOR.UpperCenter;
		r.index = index;
		r.icon = Multi(r);
		r.arrow = Multi(r);
		r.locked = Multi(r, 1);
		r.soldOut = Multi(r);
		r.caption = Vis<IF_Text>(r);
		r.description = Vis<IF_Text>(r);
		r.descriptionFull = Vis<IF_Text>(r);
		r.price = Vis<IF_Text>(r);
		r.buttonText = Vis<IF_Text>(r);
		r.button = Vis<IF_ButtonColor3x1>(r, 200, 50, 150, 50);
		// Row index picks the action: 3 gives BUY_PLANT, 10 gives BUY_SPEC, 20 gives BUY_COIN and
		// 27 gives BUY_SUPER.
		r.button.action = index < 7 ? IF_ACTION.BUY_PLANT : index < 14 ? IF_ACTION.BUY_SPEC : index < 26 ? IF_ACTION.BUY_COIN : IF_ACTION.BUY_SUPER;
		// Plant rows take their value from ue_list; the others count from the start of their
		// range, so index 10 gives 3, index 20 gives 6 and index 27 gives 1.
		r.button.value = index < 7 ? IF_ButtonShop.ue_list[index] : index - (index < 14 ? 7 : index < 26 ? 14 : 26);
		return r;
	}

	static HintBack Hint(IF_Menu m)
	{
		// A hint with its text, frame, hole and arrow parts as children; ability buttons reach it
		// through ui.specHint.
		HintBack h = Vis<HintBack>(m);
		h.text = Vis<IF_Text>(h);
		h.all = Vis<IF_Image3x3Hole>(h);
		h.hole = Vis<IF_Image3x3>(h);
		h.arrow = Vis<IF_Image1x1>(h);
		return h;
	}

	SpecialButton Spec(IF_Menu m, int id)
	{
		// Lays the buttons out 100 apart by id: id 0 sits at x -100, id 1 at 0 and id 2 at 100.
		SpecialButton s = Vis<SpecialButton>(m, 100 * id - 100, -200, 80, 80);
		s.rect = new Rect[3];
		s.id = id;
		s.specLabel = Vis<IF_Text>(s);
		s.specDot = Vis<IF_Image1x1>(s);
		// Reads ui.specHint, so Build fills the hints before it creates any ability button.
		s.specHint = ui.specHint[id];
		return s;
	}

	/// <summary>
	/// A fresh save and the briefing scene: a shop menu holding rows of the given indices with its
	/// scroll bar, the purchase popups, the charge menu and, in GAME, the ability buttons and hints.
	/// </summary>
	void Build(IF_MENU_ID shopMenu, params int[] indices)
	{
		// Starts an empty scene and then reruns Upgrade's initialiser, so the initialiser reads
		// the cleared save rather than the last test's values.
		Scene.New();
		Reload();
		// These statics outlive a scene, so pending purchase groups and analytics labels from an
		// earlier test are cleared here.
		ShopStat.start = STAT_START.UNDEFINED;
		ShopStat.item = STAT_ITEM.UNDEFINED;
		ShopStat.coin = STAT_COIN.UNDEFINED;
		ShopLogic.notEnoughtGroup = 0;
		GameLogic.curentLocationNumber = 0;
		// Location 0, level 1 is the level every test starts from.
		GameLogic.curentLevelNumber = 1;
		GameLogic.isPause = false;
		ui = Scene.Interface();
		ui.clickSound = new AudioClip[] { new AudioClip(), new AudioClip() };
		ui.clickSource = ui.gameObject.AddComponent<AudioSource>();
		IF_Menu m = ui.briefingMenu = Scene.Menu(ui, IF_MENU_ID.BRIEFING);
		m.mat = Mat;
		ui.caption = Vis<IF_Text>(m);
		ui.text = Vis<IF_Text>(m);
		m = Scene.Menu(ui, shopMenu);
		// The list view is 334 high, which the scroll test measures as 3.34 scene units.
		shop = Scene.Element<IF_ContainerShop>(m, 0, 0, 600, 334);
		// Puts the scroll bar handle at x 320, the column that the scroll test drags at 3.2.
		shop.pos = Scene.Element<IF_ElementSized>(m, 320, 0, 20, 334).transform;
		// Row reads shop, so the container must exist before this line.
		shop.list = rows = indices.Select(Row).ToArray();
		ui.shops = new[] { shop };
		m = Scene.Menu(ui, IF_MENU_ID.SUCCESS_BUY);
		ui.successText = new[] { Vis<IF_Text>(m), Vis<IF_Text>(m), Vis<IF_Text>(m) };
		// Six success icons; the tests read index 0 and 1 for plant ranks and index 2 for charge
		// packs.
		ui.successIcon = Enumerable.Range(0, 6).Select(i => Multi(m)).ToArray();
		ui.successBack = Button(m, 0);
		m = Scene.Menu(ui, IF_MENU_ID.NOT_ENOUGH_COINS);
		ui.notEnoughText = Vis<IF_Text>(m);
		ui.notEnoughBuy = Button(m, -200);
		ui.notEnoughClose = Button(m, 200, IF_ACTION.NOT_ENOUGH_OK);
		m = Scene.Menu(ui, IF_MENU_ID.FAIL_TEXTS);
		ui.failTexts = new[] { Vis<IF_Text>(m), Vis<IF_Text>(m) };
		ui.failBack = Button(m, 0);
		Scene.Menu(ui, IF_MENU_ID.SHOP_BUY);
		Scene.Menu(ui, IF_MENU_ID.CHARGE);
		m = Scene.Menu(ui, IF_MENU_ID.GAME);
		ui.specHint = Enumerable.Range(0, 5).Select(i => Hint(m)).ToArray();
		// Creates the ability buttons with ids 2, 1, 0, so specButton[i] has id 2 - i and
		// specButton[1] is id 1.
		ui.specButton = Enumerable.Range(0, 3).Select(i => Spec(m, 2 - i)).ToArray();
		BriefingCamera cam = Scene.Add<BriefingCamera>("Briefing");
		cam.gameObject.AddComponent<Camera>();
		// Enumerable.Repeat fills every slot of every array with one shared GameObject.
		cam.environment = cam.lecturer = cam.listener_1 = cam.listener_2 = cam.deskObject = Enumerable.Repeat(new GameObject("prop"), (int)DESK_OBJECT.TOTAL).ToArray();
		cam.allLevels = cam.gameObject.AddComponent<AllLevels>();
		// The briefing menu is set as current before Wake, so components start up seeing BRIEFING.
		IF_Interface.menuID = IF_MENU_ID.BRIEFING;
		Scene.Wake();
		// Hides the hints after Wake, so later checks of a hint's renderer start from hidden.
		foreach (HintBack h in ui.specHint)
			h.SetVisible(false);
	}

	/// <summary>Leaves a fresh save and the first level behind for other tests.</summary>
	public void Dispose()
	{
		// Leaves the first level for other tests by setting curentLevelNumber to 0 after the
		// cleared save is reread.
		Scene.New();
		Reload();
		GameLogic.curentLevelNumber = 0;
		GameLogic.isPause = false;
	}

	static void Open(IF_MENU_ID id)
	{
		// Runs one frame after activating the menu, so its rows and text refresh before any
		// assertion.
		IF_Menu.Activate(id);
		Engine.Frame();
	}

	static void Click(IF_ACTION action, int value)
	{
		// Sends the action straight to the interface, as a button with that action and value
		// would, without hitting any element.
		IF_Interface.Click(action, value);
	}

	/// <summary>Taps a row in the strip that a collapsed row shows.</summary>
	static void TapRow(IF_ButtonShop r)
	{
		// Aims at the row's centre in x and 0.3 below its top edge in y. That point lies inside
		// the strip a collapsed row still shows.
		Scene.Tap(new Vector2(r.transform.position.x + r.GetCenter().x, r.transform.position.y - r.GetCenter().y + r.size.y * 0.5f - 0.3f));
	}

	static void Hold(Vector2 at, bool pressed = true)
	{
		// Converts scene units to pointer pixels and runs one frame, so every call is one step of
		// a drag; passing false releases the pointer.
		Input.SetPointer(Scene.Pixels(at), pressed);
		Engine.Frame();
	}

	/// <summary>The text shows expected: its glyphs match a text given expected.</summary>
	static void Shows(string expected, IF_Text t)
	{
		// Builds a throwaway text at the origin from the expected string. Equal UV arrays mean the
		// same glyphs, whatever the position or colour.
		IF_Text probe = new GameObject("probe").AddComponent<IF_Text>();
		probe.material = Mat;
		probe.Init(Vector2.zero, Vector2.zero, 0);
		probe.SetText(expected);
		Assert.Equal(probe.GetComponent<MeshFilter>().mesh.uv, t.GetComponent<MeshFilter>().mesh.uv);
	}

	static string Line(int entry, int line)
	{
		return ShopDesc.list[entry].description[(int)Localization_APvDZ.language].Split('\n')[line];
	}

	static int Pack(int shortfall)
	{
		// Returns the index of the first coin pack whose coins cover the shortfall, or -1 if none
		// covers it.
		return Array.FindIndex(CONST.PRICE_COINS, c => shortfall <= c);
	}

	[Fact]
	public void ShopRowsShowTheirEntryAndATapExpandsOneRowAtATime()
	{
		Build(IF_MENU_ID.SHOP_1, 0, 1, 2, 3);
		for (int p = 0; p < 4; p++)
			Upgrade.SetValue((UPGRADE_ENTITY)IF_ButtonShop.ue_list[p], 0);
		Open(IF_MENU_ID.SHOP_1);
		// Shop entries run two per row, 2 × row + rank, so row 1 at rank 0 shows entry 2.
		Shows(ShopDesc.list[2].price, rows[1].price);
		Shows(Line(2, 0), rows[1].caption);

		TapRow(rows[0]);
		// An isSmall of 1 is the expanded state, with the full description shown.
		Assert.Equal(1f, rows[0].isSmall);
		Assert.True(rows[0].descriptionFull.renderer.enabled);
		TapRow(rows[1]);
		// Expanding row 1 collapses row 0, so at most one row is expanded at a time.
		Assert.Equal(0f, rows[0].isSmall);
		Assert.False(rows[0].descriptionFull.renderer.enabled);
		Assert.Equal(1f, rows[1].isSmall);
	}

	[Fact]
	public void ShopRowsShowLevelLockAndSoldOutInTheLanguageAndLockedOrSoldOutIgnorePresses()
	{
		// The test changes the shared description array in place and restores it in finally, so
		// other tests still see the original text.
		string[] text = ShopDesc.list[7].description;
		string kept = text[(int)LANGUAGE.german];
		text[(int)LANGUAGE.german] = "Erbse\nGefreiter\nSchneller";
		try
		{
			Build(IF_MENU_ID.SHOP_1, 0, 1, 2, 3);
			Localization_APvDZ.language = LANGUAGE.german;
			Upgrade.SetValue(UPGRADE_ENTITY.SUNFLOWER, 0);
			// PUMPKIN at rank 2 is sold out, PEAS at rank 1 shows entry 7 (2 × 3 + 1), and row 1
			// keeps the fresh-save value.
			Upgrade.SetValue(UPGRADE_ENTITY.PUMPKIN, 2);
			Upgrade.SetValue(UPGRADE_ENTITY.PEAS, 1);
			Open(IF_MENU_ID.SHOP_1);
			Shows("Erbse", rows[3].caption);
			Shows("Gefreiter", rows[3].description);
			Shows(ShopDesc.list[7].price, rows[3].price);
			Assert.Equal(1, rows[3].icon.index);
			// The lock on row 1 shows index 0, the closed state, where Row built it open at 1.
			Assert.Equal(0, rows[1].locked.index);
			Assert.Equal(2, rows[1].arrow.index);
			Assert.Equal(1, rows[2].soldOut.index);
			Assert.Equal(1, rows[2].locked.index);
			Assert.Equal(0, rows[0].soldOut.index);

			// Taps on the locked row and the sold-out row leave them collapsed, while the open row
			// 3 still expands.
			TapRow(rows[1]);
			TapRow(rows[2]);
			Assert.Equal(0f, rows[1].isSmall);
			Assert.Equal(0f, rows[2].isSmall);
			TapRow(rows[3]);
			Assert.Equal(1f, rows[3].isSmall);
		}
		finally
		{
			text[(int)LANGUAGE.german] = kept;
		}
	}

	[Fact]
	public void ShopListScrollsByDragWheelAndBarWithinItsBounds()
	{
		// Nine rows: the seven plant rows and two super rows.
		int[] all = { 0, 1, 2, 3, 4, 5, 6, 26, 27 };
		Build(IF_MENU_ID.SHOP_1, all);
		for (int i = 0; i < 7; i++)
			Upgrade.SetValue((UPGRADE_ENTITY)i, 0);
		Open(IF_MENU_ID.SHOP_1);
		// IF_ContainerShop: rows 0.98 apart, a collapsed last row 0.94 high, a view 3.34 high.
		float bottom = -(0.98f * (all.Length - 1) + 0.94f - 3.34f);

		Hold(Vector2.zero);
		Hold(new Vector2(0, 0.5f));
		// Dragging up by 0.5 gives an offset of -0.5 and moves every row up by 0.5.
		Assert.Equal(-0.5f, shop.offsetList, 3);
		Assert.Equal(0.5f, rows[0].transform.localPosition.y, 3);
		Assert.Equal(0.5f - 0.98f, rows[1].transform.localPosition.y, 3);
		Hold(new Vector2(0, 0.5f), false);
		Scene.Frames(2);
		// Once the pointer is released, the list comes to rest at the bottom limit within two
		// frames.
		Assert.Equal(bottom, shop.offsetList, 3);

		Input.SetAxis("Mouse ScrollWheel", 0.5f);
		Engine.Frame();
		Input.SetAxis("Mouse ScrollWheel", 0);
		Scene.Frames(1);
		// A wheel step of 0.5 moves the list back up at least 0.5 from the bottom.
		Assert.InRange(shop.offsetList, bottom + 0.5f, -0.5f);
		Input.SetAxis("Mouse ScrollWheel", 50);
		Engine.Frame();
		Input.SetAxis("Mouse ScrollWheel", 0);
		Scene.Frames(1);
		// A wheel step of 50 would pass the top, so the offset stops at 0.
		Assert.Equal(0f, shop.offsetList);

		Hold(new Vector2(3.2f, 0));
		Hold(new Vector2(3.2f, -1.11f));
		// Pulling the bar down 1.11 moves the list to bottom / 2 = -2.72, so 2.22 of bar travel
		// covers the whole list.
		Assert.Equal(bottom / 2, shop.offsetList, 3);
		Assert.Equal(-1.11f, shop.pos.localPosition.y, 3);
		// Dragging the bar past its end keeps the list at the bottom limit.
		Hold(new Vector2(3.2f, -5f));
		Assert.Equal(bottom, shop.offsetList, 3);
		Hold(new Vector2(3.2f, -5f), false);
	}

	[Fact]
	public void BuyingARankFromItsRowSpendsCoinsSavesTheLevelAndShowsSuccess()
	{
		Build(IF_MENU_ID.SHOP_1, 0, 1);
		Upgrade.SetValue(UPGRADE_ENTITY.SUNFLOWER, 0);
		Upgrade.SetValue(UPGRADE_ENTITY.TOMATO, 0);
		Upgrade.AddCoins(1000);
		Open(IF_MENU_ID.SHOP_1);

		TapRow(rows[1]);
		Scene.Tap(rows[1].button);

		// Rank 0 prices come first, eight to a rank, so this is entry 0 × 8 plus TOMATO's ordinal.
		Assert.Equal(1000 - CONST.PRICE_PLANT[0 * 8 + (int)UPGRADE_ENTITY.TOMATO], Upgrade.GetCoins());
		Assert.Equal(1, Upgrade.GetValue(UPGRADE_ENTITY.TOMATO));
		// The new rank is saved at once under upgrade_TOMATO.
		Assert.Equal(1, PlayerPrefs.GetInt("upgrade_TOMATO"));
		Assert.Equal(IF_MENU_ID.SUCCESS_BUY, IF_Menu.activePopup.id);
		Assert.Equal(IF_MENU_ID.SHOP_1, ui.successBack.menuID);
		Shows(Line(2, 0), ui.successText[0]);
		Shows(Line(2, 1), ui.successText[1]);
		Shows(ShopDesc.list[2].price, ui.successText[2]);
		Assert.Equal(1, ui.successIcon[0].index);
		Assert.Equal(1, ui.successIcon[1].index);
		// The row now offers the next rank.
		Shows(ShopDesc.list[3].price, rows[1].price);
		Assert.Equal(1, rows[1].icon.index);
	}

	[Fact]
	public void TooFewCoinsShowTheShortfallAndTheSmallestCoveringPackAndRememberTheBuy()
	{
		Build(IF_MENU_ID.SHOP_1);
		Upgrade.SetValue(UPGRADE_ENTITY.PUMPKIN, 0);
		Upgrade.AddCoins(100);
		Open(IF_MENU_ID.SHOP_1);
		// The localized text splits into four pieces that surround the shortfall and the pack
		// price.
		string[] t = LocalizedTexts.values[16].values[0].Split('\n');
		foreach (var (action, value, price) in new[] { (IF_ACTION.BUY_PLANT, 5, CONST.PRICE_PLANT[5]), (IF_ACTION.BUY_SUPER, 1, CONST.PRICE_PLANT[15]) })
		{
			Click(action, value);
			// With 100 coins, the shortfall is the price minus 100, and Pack gives the smallest
			// pack that covers it.
			int add = price - 100, pack = Pack(add);
			Assert.Equal(IF_MENU_ID.NOT_ENOUGH_COINS, IF_Menu.activePopup.id);
			Assert.Equal(pack, ui.notEnoughBuy.value);
			Assert.Equal(IF_ACTION.BUY_COINS, ui.notEnoughBuy.action);
			Shows(t[0] + add + t[1] + "\n" + t[2] + CONST.PRICE_COINS[pack] + t[3], ui.notEnoughText);
			// The pending group records where the buy started: 1 for a plant, 4 for a super rank;
			// a charge-menu buy below sets 3.
			Assert.Equal(action == IF_ACTION.BUY_PLANT ? 1 : 4, ShopLogic.notEnoughtGroup);
			Assert.Equal(value, ShopLogic.notEnoughtValue);
			Assert.Equal(IF_MENU_ID.SHOP_1, ui.notEnoughClose.menuID);
		}
		// A short buy spends nothing and grants nothing.
		Assert.Equal(100, Upgrade.GetCoins());
		Assert.Equal(0, Upgrade.GetValue(UPGRADE_ENTITY.PUMPKIN));
		Assert.False(Upgrade.IsAddDamage());

		// From the charge menu, closing reopens CHARGE as a popup.
		ShopLogic.BuySpec(0, false);
		Assert.Equal(3, ShopLogic.notEnoughtGroup);
		// Waits 0.3 seconds of frames before tapping, as every popup tap in these tests does.
		Scene.Frames(0.3f);
		Scene.Tap(ui.notEnoughClose);
		// A buy that began in the charge menu reopens CHARGE as a popup over the shop when closed.
		Assert.Equal(IF_MENU_ID.CHARGE, IF_Menu.activePopup.id);
		Assert.Equal(IF_MENU_ID.SHOP_1, IF_Menu.active.id);
	}

	[Fact]
	public void ChargeAndSuperBuysAddTheRightChargesRanksAndDamage()
	{
		Build(IF_MENU_ID.SHOP_2);
		// Each charge count goes from the fresh-save value -1 to 0.
		for (int i = 0; i < 3; i++)
			Upgrade.AddSpec(i, 1);
		Upgrade.AddCoins(100000);
		int[] expect = { 0, 0, 0 };
		// Charge packs in pairs of 1 and 3: First Aid (spec 2), Untouchable (1), Airstrike (0);
		// the last one gives five of each.
		for (int v = 0; v < 7; v++)
		{
			Click(IF_ACTION.BUY_SPEC, v);
			for (int s = 0; s < 3; s++)
				expect[s] += v == 6 ? 5 : s == 2 - v / 2 ? 1 + v % 2 * 2 : 0;
			Assert.Equal(expect, new[] { Upgrade.GetSpec(0), Upgrade.GetSpec(1), Upgrade.GetSpec(2) });
			// The icon index skips one slot per pair: v = 0 to 6 give 0, 1, 3, 4, 6, 7, 9.
			Assert.Equal(v / 2 * 3 + v % 2, ui.successIcon[2].index);
		}
		Assert.Equal(IF_MENU_ID.SHOP_2, ui.successBack.menuID);
		// Entry 20 belongs to the last charge pack, value 6, the one bought last.
		Shows(Line(20, 0), ui.successText[0]);

		Click(IF_ACTION.BUY_SUPER, 0);
		for (int i = 0; i < 7; i++)
			Assert.Equal(2, Upgrade.GetValue((UPGRADE_ENTITY)i));
		// Super rank 0 puts all seven plants at rank 2 and leaves FERTILIZER unbought.
		Assert.Equal(-1, Upgrade.GetValue(UPGRADE_ENTITY.FERTILIZER));
		Assert.False(Upgrade.IsAddDamage());
		Click(IF_ACTION.BUY_SUPER, 1);
		Assert.True(Upgrade.IsAddDamage());
		// The coins spent are the sum of every charge pack, plus PRICE_PLANT[7] for super 0 and
		// PRICE_PLANT[15] for super 1.
		Assert.Equal(100000 - CONST.PRICE_SPEC.Sum() - CONST.PRICE_PLANT[7] - CONST.PRICE_PLANT[15], Upgrade.GetCoins());
	}

	[Fact]
	public void ACoinPackFailsUnpaidAndAddsItsCoinsOncePaid()
	{
		Build(IF_MENU_ID.SHOP_3, 14, 15, 16, 17, 18);
		Open(IF_MENU_ID.SHOP_3);

		// Row index 15 is a coin buy of value 1; until the store marks it paid, it opens the fail
		// popup and adds no coins.
		Scene.Tap(rows[1].button);
		Assert.Equal(IF_MENU_ID.FAIL_TEXTS, IF_Menu.activePopup.id);
		Assert.Equal(IF_MENU_ID.SHOP_3, ui.failBack.menuID);
		Assert.Equal(0, Upgrade.GetCoins());
		Scene.Frames(0.3f);
		Scene.Tap(ui.failBack);
		// Backing out of the fail popup from the shop leaves no popup open.
		Assert.Null(IF_Menu.activePopup);

		AM_Purchase.MarkBought(APvDZ_ITEM.POUCH);
		Scene.Tap(rows[1].button);
		// Once the item is paid, the same tap adds that pack's coins.
		Assert.Equal(CONST.PRICE_COINS[1], Upgrade.GetCoins());
		Assert.Equal(IF_MENU_ID.SUCCESS_BUY, IF_Menu.activePopup.id);
		Assert.Equal(IF_MENU_ID.SHOP_3, ui.successBack.menuID);
		Shows(Line(22, 0), ui.successText[0]);
	}

	[Fact]
	public void UnpaidPurchasesSendTheFailPopupBackToThePendingPurchaseAndAddNothing()
	{
		Build(IF_MENU_ID.SHOP_1);
		Upgrade.SetValue(UPGRADE_ENTITY.SUNFLOWER, 0);
		Open(IF_MENU_ID.SHOP_1);
		var cases = new (Action start, IF_MENU_ID back, IF_ACTION action, bool popup)[] {
			(() => Click(IF_ACTION.BUY_PLANT, 0), IF_MENU_ID.SHOP_1, IF_ACTION.NONE, false),
			(() => Click(IF_ACTION.BUY_SPEC, 1), IF_MENU_ID.SHOP_2, IF_ACTION.NONE, false),
			(() => ShopLogic.BuySpec(2, false), IF_MENU_ID.CHARGE, IF_ACTION.START_LEVEL, false),
			(null, IF_MENU_ID.CRIMSON_ALTAR, IF_ACTION.NONE, false),
			(null, IF_MENU_ID.DONATE_BUY, IF_ACTION.NONE, false),
			(null, IF_MENU_ID.AM_ADD_CONTINUE, IF_ACTION.NONE, true),
		};
		// The buys with a null start are made directly as coin items 7, 5 and 8.
		int[] direct = { 0, 0, 0, 7, 5, 8 };
		for (int i = 0; i < cases.Length; i++)
		{
			if (cases[i].start != null)
			{
				cases[i].start();
				Scene.Frames(0.3f);
				Scene.Tap(ui.notEnoughBuy);
			}
			else
				Click(IF_ACTION.BUY_COIN, direct[i]);
			Assert.Equal(IF_MENU_ID.FAIL_TEXTS, IF_Menu.activePopup.id);
			Assert.Equal(cases[i].back, ui.failBack.menuID);
			Assert.Equal(cases[i].action, ui.failBack.action);
			Assert.Equal(cases[i].popup, ui.failBack.popup);
			// A failed payment clears the pending group, so no short buy resumes later.
			Assert.Equal(0, ShopLogic.notEnoughtGroup);
		}
		Assert.Equal(0, Upgrade.GetCoins());
		Assert.Equal(0, Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER));
		Assert.False(Upgrade.WasUnlocked());
		// Restoring takes a row 0, 1, 2 to pending groups 1, 2, 0 while the store works.
		ShopLogic.RestoreUpgrade(1);
		Assert.Equal(2, ShopLogic.notEnoughtGroup);
		Assert.Equal(IF_MENU_ID.SHOP_BUY, IF_Menu.activePopup.id);
	}

	[Fact]
	public void PaidPurchasesResumeTheShortBuyUnlockOrThankForADonation()
	{
		Build(IF_MENU_ID.SHOP_1);
		Upgrade.SetValue(UPGRADE_ENTITY.TOMATO, 0);
		Open(IF_MENU_ID.SHOP_1);
		// With no coins, the shortfall is the full price.
		int price = CONST.PRICE_PLANT[(int)UPGRADE_ENTITY.TOMATO], pack = Pack(price);
		Click(IF_ACTION.BUY_PLANT, 1);
		AM_Purchase.MarkBought((APvDZ_ITEM)pack);
		Scene.Frames(0.3f);
		Scene.Tap(ui.notEnoughBuy);
		// The paid pack is credited, and then the short tomato buy finishes out of it.
		Assert.Equal(CONST.PRICE_COINS[pack] - price, Upgrade.GetCoins());
		Assert.Equal(1, Upgrade.GetValue(UPGRADE_ENTITY.TOMATO));
		Assert.Equal(IF_MENU_ID.SUCCESS_BUY, IF_Menu.activePopup.id);
		Shows(Line(2, 0), ui.successText[0]);
		Assert.Equal(0, ShopLogic.notEnoughtGroup);
		// A paid purchase sets apvdz_was_cheat to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("apvdz_was_cheat"));

		// The store owns the full version: it unlocks at once and, past level 7, moves on to 8.
		PlayerPrefs.SetInt("points_0_6", 1);
		AM_Purchase.MarkBought(APvDZ_ITEM.UPGRADE);
		Click(IF_ACTION.BUY_COIN, (int)APvDZ_ITEM.UPGRADE);
		Assert.True(Upgrade.WasUnlocked());
		Assert.Equal(7, GameLogic.curentLevelNumber);
		Assert.Equal(IF_ACTION.UPGRADE_BUY, ui.successBack.action);
		Assert.Equal(IF_MENU_ID.MENU_FLY, ui.successBack.menuID);
		// The unlock is still there after the initialiser reruns, so it was saved.
		Reload();
		Assert.True(Upgrade.WasUnlocked());

		AM_Purchase.MarkBought(APvDZ_ITEM.DONATE_3);
		Click(IF_ACTION.BUY_COIN, (int)APvDZ_ITEM.DONATE_3);
		Assert.Equal(IF_MENU_ID.DONATE_BUY, ui.successBack.menuID);
		Shows(LocalizedTexts.values[65].values[0], ui.successText[0]);
		// A donation thanks the player and leaves the coin count unchanged.
		Assert.Equal(CONST.PRICE_COINS[pack] - price, Upgrade.GetCoins());
	}

	[Fact]
	public void SavedValuesSurviveAReloadOfUpgrade()
	{
		Build(IF_MENU_ID.SHOP_1);
		Upgrade.AddCoins(1234);
		Upgrade.SetValue(UPGRADE_ENTITY.CORN, 2);
		// The charge goes from -1 to 3.
		Upgrade.AddSpec(1, 4);
		Upgrade.AddDamage();

		Reload();

		Assert.Equal(1234, Upgrade.GetCoins());
		Assert.Equal(2, Upgrade.GetValue(UPGRADE_ENTITY.CORN));
		// A plant that was never bought reads -1 after the reload.
		Assert.Equal(-1, Upgrade.GetValue(UPGRADE_ENTITY.TOMATO));
		Assert.Equal(3, Upgrade.GetSpec(1));
		Assert.True(Upgrade.IsAddDamage());
	}

	[Fact]
	public void ATamperedSaveResetsAFreshInstallDoesNotAndGadgetsKeepTheirOwnHash()
	{
		Scene.New();
		Reload();
		Assert.Equal(-1, Upgrade.GetValue(UPGRADE_ENTITY.PEAS));
		Assert.Equal(-1, Upgrade.GetSpec(0));
		// A fresh install has no hash saved, yet it is not treated as tampered.
		Assert.Equal("", PlayerPrefs.GetString("hash", ""));

		Upgrade.SetValue(UPGRADE_ENTITY.PEAS, 1);
		// Writing the coins directly, without what Upgrade writes with them, makes the next reload
		// reset the save.
		PlayerPrefs.SetInt("coins", 500);
		Reload();
		Assert.Equal(0, Upgrade.GetCoins());
		// The reset sets plants and charges to 0, not to the fresh-install value -1.
		Assert.Equal(0, Upgrade.GetValue(UPGRADE_ENTITY.PEAS));
		Assert.Equal(0, Upgrade.GetValue(UPGRADE_ENTITY.TOMATO));
		Assert.Equal(0, Upgrade.GetSpec(0));

		Upgrade.TakeGadget(UPGRADE_ENTITY.TOMATO);
		Upgrade.TakeGadget(UPGRADE_ENTITY.PEPPER);
		Assert.Equal(2, Upgrade.CountGadgetTaken());
		Assert.True(Upgrade.IsGadget(UPGRADE_ENTITY.PEPPER));
		Assert.False(Upgrade.IsGadget(UPGRADE_ENTITY.CORN));
		string saved = PlayerPrefs.GetString("gadget");
		// Changing the first seven characters of the gadget string fails its own check, and every
		// gadget reads as not taken.
		PlayerPrefs.SetString("gadget", "1111111" + saved.Substring(7));
		Assert.Equal(0, Upgrade.CountGadgetTaken());
		Assert.False(Upgrade.IsGadget(UPGRADE_ENTITY.TOMATO));
	}

	[Fact]
	public void ShopEnabledCountCountsAffordableItemsThatAreOpenAndNotSoldOut()
	{
		Scene.New();
		Reload();
		// On a fresh save every item is locked, so nothing counts.
		Assert.Equal(0, Upgrade.GetShopEnabledCount(int.MaxValue));
		for (int i = 0; i < 3; i++)
			Upgrade.AddSpec(i, 1);
		for (int i = 0; i < 5; i++)
			Upgrade.SetValue((UPGRADE_ENTITY)i, 0);
		Upgrade.SetValue(UPGRADE_ENTITY.PUMPKIN, 1);
		Upgrade.SetValue(UPGRADE_ENTITY.PEPPER, 2);
		// Seven charge packs and the six plants below the top rank; the full kit costs the most.
		Assert.Equal(13, Upgrade.GetShopEnabledCount(int.MaxValue));
		Assert.Equal(13, Upgrade.GetShopEnabledCount(CONST.PRICE_SPEC[6]));
		// The full kit costs PRICE_SPEC[6]; one coin less drops it alone.
		Assert.Equal(12, Upgrade.GetShopEnabledCount(CONST.PRICE_SPEC[6] - 1));
		Assert.Equal(0, Upgrade.GetShopEnabledCount(0));
		// A locked First Aid takes its two packs and the full kit out.
		Upgrade.AddSpec(2, -1);
		// 13 minus First Aid's two packs and the full kit leaves 10.
		Assert.Equal(10, Upgrade.GetShopEnabledCount(int.MaxValue));
	}

	[Fact]
	public void UseSpecSpendsAChargeOrAnExtraUnpausesHidesTheHintAndLocksTheButton()
	{
		Build(IF_MENU_ID.SHOP_1);
		PlayerPrefs.SetInt("points_0_7", 1);
		// Charge 1 goes from -1 to 2.
		Upgrade.AddSpec(1, 3);
		Open(IF_MENU_ID.GAME);
		SpecialButton button = ui.specButton[1];
		button.StartLevel();
		Color[] colors() => button.GetComponent<MeshFilter>().mesh.colors;
		ui.specHint[1].SetVisible(true);
		GameLogic.isPause = true;
		FlurryBinding.events.Clear();

		Assert.True(Upgrade.UseSpec(1));
		Assert.Equal(1, Upgrade.GetSpec(1));
		Assert.Equal(1, PlayerPrefs.GetInt("spec_1"));
		// The event is logged with the 1-based location number, loc1 for location 0.
		Assert.Equal(new[] { "Use_loc1_Bonus_Untouchable" }, FlurryBinding.events);
		Assert.False(GameLogic.isPause);
		Assert.False(ui.specHint[1].renderer.enabled);
		Engine.Frame();
		// Right after use, the button shows its disabled colour, and about three seconds later it
		// returns to its normal colour.
		Assert.Equal(button.disabledColor, colors()[0]);
		Scene.Frames(3.1f);
		Assert.Equal(button.color, colors()[0]);

		button.AddExtra();
		// After AddExtra, the next two uses leave the saved count at 1 and log nothing.
		Assert.True(Upgrade.UseSpec(1));
		Assert.True(Upgrade.UseSpec(1));
		Assert.Equal(1, Upgrade.GetSpec(1));
		Assert.Single(FlurryBinding.events);
		Assert.True(Upgrade.UseSpec(1));
		// The third use spends the last charge, and with none left UseSpec returns false.
		Assert.False(Upgrade.UseSpec(1));
		Assert.Equal(0, Upgrade.GetSpec(1));
	}

	[Fact]
	public void EachPurchaseFlowLogsItsEventsInOrder()
	{
		Build(IF_MENU_ID.SHOP_1);
		Upgrade.SetValue(UPGRADE_ENTITY.TOMATO, 0);
		Upgrade.AddCoins(CONST.PRICE_PLANT[(int)UPGRADE_ENTITY.TOMATO]);
		Open(IF_MENU_ID.SHOP_1);
		// With no coins left after the tomato, the full kit's shortfall is its whole price; that
		// pack is marked paid.
		int pack = Pack(CONST.PRICE_SPEC[6]);
		STAT_COIN coin = (STAT_COIN)pack;
		AM_Purchase.MarkBought((APvDZ_ITEM)pack);

		// Buys the tomato directly, then asks for the full kit with too few coins, then buys the
		// paid pack that resumes it.
		Click(IF_ACTION.BUY_PLANT, 1);
		Click(IF_ACTION.BUY_SPEC, 6);
		Scene.Frames(0.3f);
		Scene.Tap(ui.notEnoughBuy);
		// Super 0 falls short and its popup is closed, which logs a cancel.
		Click(IF_ACTION.BUY_SUPER, 0);
		Scene.Frames(0.3f);
		Scene.Tap(ui.notEnoughClose);
		// Coin item 4 is not paid, so it fails at once.
		Click(IF_ACTION.BUY_COIN, 4);
		Click(IF_ACTION.BUY_SUPER, 1);
		Scene.Frames(0.3f);
		Scene.Tap(ui.notEnoughBuy);

		// The last shortfall is PRICE_PLANT[15] minus the coins left after the kit buy; that pack
		// is not paid, so it logs a failure.
		Assert.Equal(new[] {
			"Buy_TOMATO_1_from_Shop",
			"Click_Buy_Coins_Buy_ALL_CHARGES_5_from_Shop",
			"Buy_" + coin + "_from_Shop_Not_enought",
			"Buy_Coins_Buy_ALL_CHARGES_5_from_Shop",
			// The resumed buy runs after the coin flow has ended, so it logs as a direct buy too.
			"Buy_ALL_CHARGES_5_from_Shop",
			"Cancel_Buy_Coins_Buy_SUPER_RANK_from_Shop",
			"Fail_Buy_HEAP_from_Shop",
			"Click_Buy_Coins_Buy_SUPER_RELOAD_from_Shop",
			"Fail_Buy_" + (STAT_COIN)Pack(CONST.PRICE_PLANT[15] - CONST.PRICE_COINS[pack] + CONST.PRICE_SPEC[6]) + "_from_Shop_Not_enought",
		}, FlurryBinding.events);
	}
}
