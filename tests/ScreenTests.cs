/*
 * Checks the screens around play: the briefing lectures and their fades, the secret-level offer,
 * shop purchases from the briefing, the intro with its donate menu and field of view, the result
 * stamp and count-up, the review prompt, texture loading by resolution, the Prefabs registry and
 * two string helpers. Builders such as Briefing, Intro, ResultScreen and Retina start from
 * Scene.New, wire components by hand and wake the scene once wiring is done. Labels are compared
 * through Shows, which renders the expected string in a throwaway label. Time moves by
 * Scene.Frames or Engine.Frame, so each timed step is checked on both sides of its threshold.
 */
using System;
using System.Linq;
using SolriRix;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The briefing, intro and result screens, the review prompt, textures by resolution
/// and the small parts.
/// </summary>
public class ScreenTests
{
	/// <summary>
	/// Row of LocalizedTexts.values, with the column chosen by the current language cast to int.
	/// </summary>
	static string T(int row) => LocalizedTexts.values[row].values[(int)Localization_APvDZ.language];

	/// <summary>
	/// Stacks labels 40 apart from -300 by slot, so slot 2 lands at -220. Each label gets its own
	/// null-shader material.
	/// </summary>
	static IF_Text Text(Component parent, int slot)
	{
		IF_Text t = Scene.Element<IF_Text>(parent, 0, -300 + 40 * slot, 0, 0);
		t.material = new Material((Shader)null);
		return t;
	}

	/// <summary>
	/// Lays buttons in a row at 300, 130 apart from -400 and 120 by 80 in size, so slot 1 lands at
	/// -270.
	/// </summary>
	static IF_ButtonColor1x1 Button(Component menu, int slot, IF_ACTION action, int value = 0)
	{
		IF_ButtonColor1x1 b = Scene.Element<IF_ButtonColor1x1>(menu, -400 + 130 * slot, 300, 120, 80);
		b.action = action;
		b.value = value;
		return b;
	}

	/// <summary>
	/// True when the label shows s: the glyphs (UVs) and size that a fresh label given s gets.
	/// </summary>
	static bool Shows(IF_Text t, string s)
	{
		// The probe shares t's material so the same glyphs are looked up. It is destroyed before
		// returning so it plays no part in later frames.
		IF_Text probe = new GameObject("probe").AddComponent<IF_Text>();
		probe.material = t.material;
		probe.Init(Vector2.zero, Vector2.zero, 0);
		probe.SetText(s);
		bool same = probe.GetSize() == t.GetSize() && Uv(probe).SequenceEqual(Uv(t));
		Object.Destroy(probe.gameObject);
		return same;
	}

	static Vector2[] Uv(Component c) => c.GetComponent<MeshFilter>().mesh.uv;
	static Color Colour(Component c) => c.GetComponent<MeshFilter>().mesh.colors[0];
	static IF_MENU_ID Active() => IF_Menu.active.id;
	/// <summary>
	/// Null when no pop-up is shown; the test relies on UnityEngine.Object's conversion to bool.
	/// </summary>
	static IF_MENU_ID? Popup() => IF_Menu.activePopup ? IF_Menu.activePopup.id : null;

	/// <summary>
	/// Gives the interface a click source and two clips, then adds the first menu with the given
	/// id.
	/// </summary>
	static InterfaceAPvDZ Ui(out IF_Menu first, IF_MENU_ID id)
	{
		InterfaceAPvDZ ui = Scene.Interface();
		ui.clickSource = ui.gameObject.AddComponent<AudioSource>();
		ui.clickSound = new AudioClip[] { new AudioClip(), new AudioClip() };
		first = Scene.Menu(ui, id);
		return ui;
	}

	/// <summary>
	/// Makes count renderer children under owner, whose active flags the tests read.
	/// </summary>
	static GameObject[] Figures(Component owner, int count) =>
		Enumerable.Range(0, count).Select(i => Scene.Add<MeshRenderer>("figure", owner.transform).gameObject).ToArray();

	/// <summary>
	/// Handles to the parts of a briefing scene that the tests tap or inspect.
	/// </summary>
	sealed class Brief
	{
		public InterfaceAPvDZ ui;
		public BriefingCamera cam;
		public IF_ButtonColor1x1 next, shop, buyPlant, back, okBuy, secretClose;
	}

	/// <summary>
	/// A briefing scene as the game's: the interface with the briefing, shop, secret offer and
	/// purchase popups, and the briefing camera with its figures.
	/// </summary>
	static Brief Briefing(int location, int level)
	{
		Scene.New();
		// Location and level pick the AllBriefing.list entry shown. Location 1 level 0 first plays
		// list[0, 15], as the fade test shows.
		GameLogic.curentLocationNumber = location;
		GameLogic.curentLevelNumber = level;
		Brief s = new Brief();
		InterfaceAPvDZ ui = s.ui = Ui(out IF_Menu brief, IF_MENU_ID.BRIEFING);
		brief.mat = new Material((Shader)null);
		ui.briefingMenu = brief;
		ui.caption = Text(brief, 0);
		ui.text = Text(brief, 1);
		s.next = ui.skipButton = Button(brief, 0, IF_ACTION.NEXT_LEVEL);
		s.shop = Button(brief, 1, IF_ACTION.SHOP);
		s.shop.menuID = IF_MENU_ID.SHOP_1;
		IF_Menu shop = Scene.Menu(ui, IF_MENU_ID.SHOP_1);
		s.buyPlant = Button(shop, 0, IF_ACTION.BUY_PLANT);
		s.back = Button(shop, 1, IF_ACTION.BACK_SHOP);
		IF_Menu secret = Scene.Menu(ui, IF_MENU_ID.SECRET);
		ui.secretButtonText = Text(secret, 0);
		ui.secretButton = Button(secret, 0, IF_ACTION.ANIMATION);
		s.secretClose = Button(secret, 1, IF_ACTION.ANIMATION, 2);
		ui.secretTop = Figures(secret, 2);
		IF_Menu notEnough = Scene.Menu(ui, IF_MENU_ID.NOT_ENOUGH_COINS);
		ui.notEnoughText = Text(notEnough, 0);
		ui.notEnoughBuy = Button(notEnough, 0, IF_ACTION.BUY_COINS);
		ui.notEnoughClose = Button(notEnough, 1, IF_ACTION.NOT_ENOUGH_OK);
		// okBuy's value is the action that NOT_ENOUGH_OK sends again.
		s.okBuy = Button(notEnough, 2, IF_ACTION.NOT_ENOUGH_OK, (int)IF_ACTION.BUY_PLANT);
		IF_Menu success = Scene.Menu(ui, IF_MENU_ID.SUCCESS_BUY);
		ui.successText = new[] { Text(success, 0), Text(success, 1), Text(success, 2) };
		ui.successIcon = Enumerable.Range(0, 6).Select(i => Scene.Element<IF_ImageMulti1x1>(success, 0, 0, 10, 10)).ToArray();
		foreach (IF_ImageMulti1x1 icon in ui.successIcon)
			icon.rect = new Rect[13];
		ui.successBack = Button(success, 0, IF_ACTION.NONE);
		IF_Menu fail = Scene.Menu(ui, IF_MENU_ID.FAIL_TEXTS);
		ui.failTexts = new[] { Text(fail, 0), Text(fail, 1) };
		ui.failBack = Button(fail, 0, IF_ACTION.NONE);
		Scene.Menu(ui, IF_MENU_ID.SHOP_BUY);
		Scene.Menu(ui, IF_MENU_ID.GREY);

		BriefingCamera cam = s.cam = Scene.Add<BriefingCamera>("Briefing");
		cam.gameObject.AddComponent<Camera>();
		cam.allLevels = cam.gameObject.AddComponent<AllLevels>();
		cam.environment = Figures(cam, 3);
		cam.lecturer = Figures(cam, 1);
		cam.listener_1 = Figures(cam, 3);
		cam.listener_2 = Figures(cam, 3);
		// One figure per DESK_OBJECT value below TOTAL, so a lecture's deskObject indexes this
		// array.
		cam.deskObject = Figures(cam, (int)DESK_OBJECT.TOTAL);
		Scene.Wake();
		return s;
	}

	/// <summary>
	/// The briefing shows this lecture: its texts, its desk object alone, its figures.
	/// </summary>
	static void ShowsLecture(Brief s, Briefing b, int lecture, int environment)
	{
		Lecture l = b.lectures[lecture];
		Assert.True(Shows(s.ui.caption, l.caption));
		Assert.True(Shows(s.ui.text, l.text));
		for (int i = 0; i < s.cam.deskObject.Length; i++)
			Assert.Equal(i == (int)l.deskObject, s.cam.deskObject[i].active);
		// Only the first three environment and listener_1 figures are checked. The caller gives
		// the environment index and the briefing gives listener_1.
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(i == environment, s.cam.environment[i].active);
			Assert.Equal(i == (int)b.listener_1, s.cam.listener_1[i].active);
		}
	}

	[Fact]
	public void BriefingStepsThroughLecturesOnNextLevelThenLoadsTheLocationBehindGrey()
	{
		Brief s = Briefing(0, 2);
		Briefing b = AllBriefing.list[0, 2];
		Assert.True(b.lectures.Length > 1);
		Assert.Equal(IF_MENU_ID.BRIEFING, Active());
		Assert.True(s.cam.lecturer[0].active);

		// Each NEXT_LEVEL tap steps one lecture, and the tap on the last lecture starts the
		// location load.
		for (int i = 0; i < b.lectures.Length; i++)
		{
			ShowsLecture(s, b, i, 0);
			Assert.Null(Application.loadingLevel);
			Scene.Tap(s.next);
		}

		// Location 0 loads 02_back_0 under GREY, with every desk object hidden.
		Assert.Equal("02_back_0", Application.loadingLevel);
		Assert.Equal(IF_MENU_ID.GREY, Active());
		Assert.All(s.cam.deskObject, d => Assert.False(d.active));
	}

	[Fact]
	public void FirstLevelFadesFromTheClosingBriefingWithSkipDisabledMeanwhile()
	{
		Brief s = Briefing(1, 0);
		Briefing closing = AllBriefing.list[0, 15], first = AllBriefing.list[1, 0];
		for (int i = 0; i < closing.lectures.Length; i++)
		{
			ShowsLecture(s, closing, i, 0);
			Scene.Tap(s.next);
		}
		// After the closing lectures nothing loads, because a fade into the next briefing starts
		// instead.
		Assert.Null(Application.loadingLevel);

		// At 1.5 s the menu's first vertex alpha is above 1, and a tap is ignored, so the last
		// closing lecture stays.
		Scene.Frames(1.5f);
		Assert.True(Colour(s.ui.briefingMenu).a > 1f);
		Scene.Tap(s.next);
		ShowsLecture(s, closing, closing.lectures.Length - 1, 0);

		// About 1.6 s later the first lecture of list[1, 0] shows with environment 1, the alpha is
		// still above 0, and next still does nothing.
		Scene.Frames(1.6f);
		ShowsLecture(s, first, 0, 1);
		Assert.True(Colour(s.ui.briefingMenu).a > 0f);
		Scene.Tap(s.next);
		Assert.Null(Application.loadingLevel);

		// Only once a further second has cleared the colour does next load 02_back_1.
		Scene.Frames(1f);
		Assert.Equal(Color.clear, Colour(s.ui.briefingMenu));
		Scene.Tap(s.next);
		Assert.Equal("02_back_1", Application.loadingLevel);
		Assert.Equal(IF_MENU_ID.GREY, Active());
	}

	[Fact]
	public void SecretLevelIsOfferedAfterTwoSecondsOrOnAClickToBuyOrPlayOrClose()
	{
		// Unpaid: the offer opens by itself after 2 s, to buy; the store refuses.
		Brief s = Briefing(0, 10);
		// 1.9 s and then 0.2 s straddle the 2 s mark.
		Scene.Frames(1.9f);
		Assert.Null(Popup());
		Scene.Frames(0.2f);
		Assert.Equal(IF_MENU_ID.SECRET, Popup());
		Assert.True(Shows(s.ui.secretButtonText, T(3)));
		// Unpaid, the second top figure's renderer is off.
		Assert.False(s.ui.secretTop[1].GetComponent<Renderer>().enabled);
		Scene.Tap(s.ui.secretButton);
		Assert.Equal(IF_MENU_ID.FAIL_TEXTS, Popup());
		Assert.False(AllLevels.WasBoughtSecret());

		// NEXT_LEVEL opens it before its time instead of stepping; closed, it stays closed.
		s = Briefing(0, 10);
		Scene.Tap(s.next);
		Assert.Equal(IF_MENU_ID.SECRET, Popup());
		// Opening the offer did not step the lecture, which is still at 0.
		ShowsLecture(s, AllBriefing.list[0, 10], 0, 0);
		Scene.Tap(s.secretClose);
		Assert.Null(Popup());
		Assert.Equal(IF_MENU_ID.BRIEFING, Active());
		Scene.Frames(2.5f);
		Assert.Null(Popup());
		Scene.Tap(s.next);
		ShowsLecture(s, AllBriefing.list[0, 10], 1, 0);

		// Bought: SHOP opens it (and does not go to the shop), to play the level.
		s = Briefing(0, 10);
		// Marking SECRET_1 bought before any tap is enough for SHOP to open the offer instead.
		AM_Purchase.MarkBought(APvDZ_ITEM.SECRET_1);
		Scene.Tap(s.shop);
		Assert.Equal(IF_MENU_ID.SECRET, Popup());
		Assert.Equal(IF_MENU_ID.BRIEFING, Active());
		// No shop-entry event is logged, since SHOP never reached the shop.
		Assert.DoesNotContain("In_shop_from_Briefing", FlurryBinding.events);
		Assert.True(Shows(s.ui.secretButtonText, T(2)));
		Assert.False(s.ui.secretTop[0].active);
		Assert.True(s.ui.secretTop[1].GetComponent<Renderer>().enabled);
		Scene.Tap(s.ui.secretButton);
		Assert.Equal("02_back_0", Application.loadingLevel);
		Assert.Equal(IF_MENU_ID.GREY, Active());
	}

	[Fact]
	public void ShopActionsFromTheBriefingBuyThroughShopLogicAndNotEnoughOkRedispatches()
	{
		Brief s = Briefing(0, 1);
		// With no coins, buying the first plant falls to NOT_ENOUGH_COINS and the SUNFLOWER level
		// stays 0.
		Upgrade.Reset();
		Scene.Tap(s.shop);
		Assert.Equal(IF_MENU_ID.SHOP_1, Active());
		Assert.Contains("In_shop_from_Briefing", FlurryBinding.events);

		Scene.Tap(s.buyPlant);
		Assert.Equal(IF_MENU_ID.NOT_ENOUGH_COINS, Popup());
		Assert.Equal(0, Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER));

		// OK re-dispatches its value's action with value 1: buying plant 1 once coins are there.
		int price = CONST.PRICE_PLANT[(int)UPGRADE_ENTITY.TOMATO];
		// Adding exactly the TOMATO price leaves 0 coins after the purchase.
		Upgrade.AddCoins(price);
		Scene.Tap(s.okBuy);
		Assert.Equal(IF_MENU_ID.SUCCESS_BUY, Popup());
		Assert.Equal(1, Upgrade.GetValue(UPGRADE_ENTITY.TOMATO));
		Assert.Equal(0, Upgrade.GetCoins());

		// successBack closes the pop-up, and BACK_SHOP returns to BRIEFING.
		Scene.Tap(s.ui.successBack);
		Assert.Null(Popup());
		Scene.Tap(s.back);
		Assert.Equal(IF_MENU_ID.BRIEFING, Active());
	}

	/// <summary>
	/// Builds the intro: DONATE with a NEXT_LEVEL and a coin button, the GREY and MINION menus, and
	/// the CameraHorFOV camera. Scene.Wake is left to the caller so it can set resolution or frame
	/// rate first.
	/// </summary>
	static CameraHorFOV Intro(int location, out IF_ButtonColor1x1 next)
	{
		Scene.New();
		GameLogic.curentLocationNumber = location;
		InterfaceAPvDZ ui = Ui(out IF_Menu donate, IF_MENU_ID.DONATE);
		next = Button(donate, 0, IF_ACTION.NEXT_LEVEL);
		ui.donateButton = Button(donate, 1, IF_ACTION.BUY_COIN);
		Scene.Menu(ui, IF_MENU_ID.GREY);
		Scene.Menu(ui, IF_MENU_ID.MINION);
		CameraHorFOV cam = Scene.Add<CameraHorFOV>("Intro");
		cam.gameObject.AddComponent<Camera>();
		return cam;
	}

	[Fact]
	public void IntroShowsDonateThenLoadsTheLocationAfter21Seconds()
	{
		Intro(0, out _);
		Scene.Wake();
		Assert.Equal(IF_MENU_ID.DONATE, Active());
		// 20.9 s and then 0.2 s straddle the 21 s load.
		Scene.Frames(20.9f);
		Assert.Null(Application.loadingLevel);
		Scene.Frames(0.2f);
		Assert.Equal("02_back_0", Application.loadingLevel);
		Assert.Equal(IF_MENU_ID.GREY, Active());
	}

	[Fact]
	public void IntroFieldOfViewFollowsTheShorterOverTheLongerSide()
	{
		// Builds a fresh intro at the given resolution and returns the camera's field of view
		// after Wake.
		float Fov(int width, int height)
		{
			CameraHorFOV cam = Intro(0, out _);
			Screen.SetResolution(width, height, true);
			Scene.Wake();
			return cam.camera.fieldOfView;
		}
		// The comment's example: 768x1024 gives about 87 degrees; landscape the same.
		Assert.Equal(87f, Fov(768, 1024), 0);
		Assert.Equal(Fov(768, 1024), Fov(1024, 768), 3);
		// The wider 1136x640 screen gets more than 5 degrees less than 1024x768.
		Assert.True(Fov(1136, 640) < Fov(1024, 768) - 5f);
	}

	[Fact]
	public void IntroNextLevelLoadsAtOnceLaterLocationsGoToMinionAndTheFrameRateComesBack()
	{
		Intro(0, out IF_ButtonColor1x1 next);
		Scene.Wake();
		Scene.Tap(next);
		Assert.Equal("02_back_0", Application.loadingLevel);
		Assert.Equal(IF_MENU_ID.GREY, Active());
		// Neither DONATE's return at 10 s nor the load at 21 s comes any more.
		Scene.Frames(15f);
		Assert.Equal(IF_MENU_ID.GREY, Active());

		CameraHorFOV cam = Intro(3, out next);
		// Wake raises the frame rate to 120, and destroying the camera gives back the 30 set here.
		Application.targetFrameRate = 30;
		Scene.Wake();
		Assert.Equal(120, Application.targetFrameRate);
		// A later location starts with no menu and no timed load, and DONATE is active by 21.5 s.
		Assert.False(IF_Menu.active);
		Scene.Frames(21.5f);
		Assert.Null(Application.loadingLevel);
		Assert.Equal(IF_MENU_ID.DONATE, Active());
		Scene.Tap(next);
		// NEXT_LEVEL loads 01_menu, and the following frame activates MINION.
		Assert.Equal("01_menu", Application.loadingLevel);
		Engine.Frame();
		Assert.Equal(IF_MENU_ID.MINION, Active());

		Object.Destroy(cam.gameObject);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Null(IF_Interface.Click);
	}

	/// <summary>
	/// Handles to the result animation and its two total labels.
	/// </summary>
	sealed class Result
	{
		public WinLoseAnimation anim;
		public IF_Text score, coins;
	}

	/// <summary>
	/// Builds RESULT with a stamp image, score and coin labels, stamp and star clips, and a
	/// particle emitter on the star. GREY is there so RESULT can be switched away.
	/// </summary>
	static Result ResultScreen()
	{
		Scene.New();
		Result r = new Result();
		InterfaceAPvDZ ui = Ui(out IF_Menu menu, IF_MENU_ID.RESULT);
		Scene.Menu(ui, IF_MENU_ID.GREY);
		WinLoseAnimation w = r.anim = menu.gameObject.AddComponent<WinLoseAnimation>();
		w.stamp = Scene.Element<IF_Image1x1>(menu, 0, 0, 100, 100);
		w.stamp.material = new Material((Shader)null);
		w.levelResultText = new[] { r.score = Text(menu, 0), r.coins = Text(menu, 1) };
		w.stampAnim = Clip(menu, "stamp");
		w.hsAnim = Clip(menu, "star");
		w.hsFx = w.hsAnim.gameObject.AddComponent<ParticleEmitter>();
		Scene.Wake();
		return r;
	}

	/// <summary>
	/// Adds an Animation carrying a clip of its own name, plus an audio source with a clip, so both
	/// animation and sound can be checked.
	/// </summary>
	static Animation Clip(Component parent, string name)
	{
		Animation a = Scene.Add<Animation>(name, parent.transform);
		a.AddClip(name, 1f);
		a.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
		return a;
	}

	static bool ShowsTotals(Result r, int points, int coins) =>
		Shows(r.score, T(20) + " : " + points) && Shows(r.coins, T(19) + " : " + coins);

	/// <summary>
	/// 1/64 is exact as a float, so adding steps accrues no rounding error.
	/// </summary>
	const float STEP = 1f / 64f;

	[Fact]
	public void ResultStampsCountsUpOverASecondAndPlaysTheHighScoreStar()
	{
		Result r = ResultScreen();
		WinLoseAnimation w = r.anim;
		// The arguments are points, coins and whether a high score was made, with false used where
		// no star should play.
		w.Setup(200, 60, true);
		IF_Menu.Activate(IF_MENU_ID.RESULT);
		Assert.True(w.stampAnim.IsPlaying("stamp"));
		Assert.True(w.stampAnim.audio.isPlaying);
		Assert.True(ShowsTotals(r, 0, 0));

		// The stamp stays clear through 0.32 s and turns white on the next step.
		Scene.Frames(0.32f, STEP);
		Assert.Equal(Color.clear, Colour(w.stamp));
		Engine.Frame(STEP);
		Assert.Equal(Color.white, Colour(w.stamp));

		// Halfway through the one-second count the labels read 100 and 30.
		Scene.Frames(0.5f, STEP);
		Assert.True(ShowsTotals(r, 200 / 2, 60 / 2));
		Scene.Frames(0.5f, STEP);
		Assert.True(ShowsTotals(r, 200, 60));
		Assert.True(w.hsAnim.IsPlaying("star"));

		// The star's single particle and its sound come one step after a further 0.4 s.
		Scene.Frames(0.4f, STEP);
		Assert.Equal(0, w.hsFx.particleCount);
		Engine.Frame(STEP);
		Assert.Equal(1, w.hsFx.particleCount);
		Assert.True(w.hsAnim.audio.isPlaying);
	}

	[Fact]
	public void ResultSnapsToTheTotalsWhenDisabledMidwayAndPlaysNoStarWithoutAHighScore()
	{
		Result r = ResultScreen();
		WinLoseAnimation w = r.anim;
		w.Setup(200, 60, true);
		IF_Menu.Activate(IF_MENU_ID.RESULT);
		// Midway, before the stamp has landed.
		Scene.Frames(0.2f, STEP);
		Assert.Equal(Color.clear, Colour(w.stamp));
		// Leaving RESULT midway snaps the totals to 200 and 60 and the stamp to white, and
		// deactivates the stamp animation's object.
		IF_Menu.Activate(IF_MENU_ID.GREY);
		Assert.True(ShowsTotals(r, 200, 60));
		Assert.Equal(Color.white, Colour(w.stamp));
		Assert.False(w.stampAnim.gameObject.active);

		// Shown again: no replay; the star stands at its last frame.
		IF_Menu.Activate(IF_MENU_ID.RESULT);
		Scene.Frames(2f, STEP);
		Assert.True(ShowsTotals(r, 200, 60));
		Assert.False(w.stampAnim.IsPlaying("stamp"));
		Assert.Equal(w.hsAnim["star"].length, w.hsAnim["star"].time);
		Assert.Equal(0, w.hsFx.particleCount);

		r = ResultScreen();
		// Without a high score no star or particles play.
		r.anim.Setup(10, 4, false);
		IF_Menu.Activate(IF_MENU_ID.RESULT);
		Scene.Frames(2f, STEP);
		Assert.True(ShowsTotals(r, 10, 4));
		Assert.False(r.anim.hsAnim.IsPlaying("star"));
		Assert.Equal(0, r.anim.hsFx.particleCount);
	}

	[Fact]
	public void ReviewPromptOpensTheLinkOnTheSecondButtonAndIsNeverAskedAgain()
	{
		Scene.New();
		AMAlerts.lastCallback = null;
		// Leave shows an alert with rows 48 and 47 as its buttons. Answering 1 opens review_link,
		// and a later Leave asks nothing.
		Review_APvDZ.Leave();
		Assert.Equal(new[] { T(48), T(47) }, AMAlerts.lastButtons);
		AMAlerts.lastCallback(1);
		Assert.Equal(APvDZ_Platform.review_link, Application.openedURL);

		AMAlerts.lastCallback = null;
		Review_APvDZ.Leave();
		Assert.Null(AMAlerts.lastCallback);
	}

	[Fact]
	public void ReviewPromptAnsweredWithTheFirstButtonAsksAgain()
	{
		Scene.New();
		AMAlerts.lastCallback = null;
		Review_APvDZ.Leave();
		// Answering 0 opens nothing, and the next Leave prompts again.
		AMAlerts.lastCallback(0);
		Assert.Null(Application.openedURL);

		AMAlerts.lastCallback = null;
		Review_APvDZ.Leave();
		Assert.NotNull(AMAlerts.lastCallback);
	}

	static RetinaResource Retina()
	{
		Scene.New();
		RetinaResource r = Scene.Add<RetinaResource>("Retina");
		// Eight materials with a normal and a _2x texture name each, two font materials, and three
		// font names: normal, _2x and Asian.
		r.list = Enumerable.Range(0, 8).Select(i => new RetinaResourceItem
		{
			mat = new Material((Shader)null),
			textureNames = new[] { "ui" + i, "ui" + i + "_2x" },
		}).ToArray();
		r.fontMaterials = new[] { new Material((Shader)null), new Material((Shader)null) };
		r.fontTextureNames = new[] { "font", "font_2x", "font_asia" };
		Scene.Wake();
		return r;
	}

	/// <summary>
	/// Index 0 means the normal names and 1 the _2x names. Only the second font material is checked
	/// here.
	/// </summary>
	static void Loaded(RetinaResource r, int index)
	{
		foreach (RetinaResourceItem item in r.list)
			Assert.Equal(item.textureNames[index], item.mat.mainTexture.name);
		Assert.Equal(r.fontTextureNames[index], r.fontMaterials[1].mainTexture.name);
	}

	[Fact]
	public void TexturesLoadForTheScreenSizeOnlyIntoEmptyMaterialsUntilCleared()
	{
		RetinaResource r = Retina();
		r.Init();
		Loaded(r, 0);
		Assert.Same(r.fontMaterials[1].mainTexture, r.fontMaterials[0].mainTexture);
		// The eighth material gets a texture scale of (1, 0.75).
		Assert.Equal(new Vector2(1, 0.75f), r.list[7].mat.mainTextureScale);

		// A larger screen leaves the loaded textures in place. Only after Clear empties every
		// material does Init load the _2x set.
		Screen.SetResolution(2048, 1536, true);
		r.Init();
		Loaded(r, 0);
		r.Clear();
		Assert.All(r.list, item => Assert.Null(item.mat.mainTexture));
		Assert.All(r.fontMaterials, m => Assert.Null(m.mainTexture));
		r.Init();
		Loaded(r, 1);
	}

	[Fact]
	public void AsianLanguagesGetTheAsianFontOthersShareTheMainOne()
	{
		RetinaResource r = Retina();
		foreach (LANGUAGE l in Enum.GetValues(typeof(LANGUAGE)))
		{
			Localization_APvDZ.language = l;
			r.Clear();
			r.Init();
			// Languages from chinese on in enum order put font_asia in the first font material,
			// while the second keeps font.
			bool asia = l >= LANGUAGE.chinese;
			Assert.Equal(asia ? "font_asia" : "font", r.fontMaterials[0].mainTexture.name);
			Assert.Equal("font", r.fontMaterials[1].mainTexture.name);
		}
		Localization_APvDZ.language = LANGUAGE.english;
	}

	[Fact]
	public void PrefabsGiveTheScenesPrefabsWhileOneIsAlive()
	{
		Scene.New();
		Prefabs p = Scene.Add<Prefabs>("Prefabs");
		p._frog = Scene.Add<Frog>("Frog", p.transform);
		p._boom = new[] { Scene.Add<Boom>("Boom", p.transform) };
		p._mat = new Material((Shader)null);
		Assert.Null(Prefabs.frog);
		// Wake fills the static accessors, and destroying the object clears them. plantPrefabs
		// stays null because it was never assigned.
		Scene.Wake();
		Assert.Same(p._frog, Prefabs.frog);
		Assert.Same(p._boom, Prefabs.boom);
		Assert.Same(p._mat, Prefabs.mat);
		Assert.Null(Prefabs.plantPrefabs);
		Object.Destroy(p.gameObject);
		Assert.Null(Prefabs.frog);
		Assert.Null(Prefabs.mat);
	}

	[Fact]
	public void WordCountSplitsOnSpacesDotsAndQuestionMarksAndEnumParseFindsNames()
	{
		// A run of spaces, dots or question marks counts as one break, and separators alone give
		// 0.
		Assert.Equal(2, "a..b".WordCount());
		Assert.Equal(3, "Is it hard?".WordCount());
		Assert.Equal(0, " . ? ".WordCount());
		foreach (LANGUAGE l in Enum.GetValues(typeof(LANGUAGE)))
			Assert.Equal((int)l, l.ToString().EnumParse<LANGUAGE>());
		// EnumParse returns the value as an int, and -1 for an unknown name.
		Assert.Equal(-1, "klingon".EnumParse<LANGUAGE>());
		Assert.Equal(-1, "NO".EnumParse<DESK_OBJECT>());
		Assert.Equal((int)DESK_OBJECT.ZOMBPOLEON_DEAD, "ZOMBPOLEON_DEAD".EnumParse<DESK_OBJECT>());
	}

	[Fact]
	public void TextsLecturesAndBriefingsGiveEachLanguageFallingBackToTheFirst()
	{
		// Row 0 holds each language's own name, so captions equal l.ToString(). Row 1 falls back
		// to its first column for languages after russian. Plain strings read the same in every
		// language.
		LocalizedText names = LocalizedTexts.values[0], six = LocalizedTexts.values[1];
		Briefing b = new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, new[] {
			new Lecture(DESK_OBJECT.NO, names, six),
			new Lecture(DESK_OBJECT.FROG, "Caption", "Text"),
		});
		LANGUAGE[] all = (LANGUAGE[])Enum.GetValues(typeof(LANGUAGE));
		Assert.All(LocalizedTexts.values, row => Assert.Equal(all.Length, row.values.Length));
		foreach (LANGUAGE l in all)
		{
			Localization_APvDZ.language = l;
			Assert.Equal(l.ToString(), b.lectures[0].caption);
			Assert.Equal(l <= LANGUAGE.russian ? l.ToString() : six.values[0], b.lectures[0].text);
			Assert.Equal("Caption", b.lectures[1].caption);
			Assert.Equal("Text", b.lectures[1].text);
		}
		Localization_APvDZ.language = LANGUAGE.english;
	}
}
