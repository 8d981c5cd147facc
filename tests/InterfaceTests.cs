using UnityEngine;
using Xunit;

public class InterfaceTests
{
	static Material Mat() { return new Material((Shader)null) { mainTexture = new Texture { width = 256, height = 256 } }; }

	static Mesh M(Component c) { return c.GetComponent<MeshFilter>().mesh; }

	static void Near(float expected, float actual) { Assert.InRange(actual, expected - 1e-3f, expected + 1e-3f); }

	/// <summary>A drawn element (with a 256x256 texture) at x, y, size w x h in interface pixels.</summary>
	static T Vis<T>(Component parent, float x, float y, float w, float h) where T : IF_ElementVisible
	{
		T e = Scene.Element<T>(parent, x, y, w, h);
		e.material = Mat();
		return e;
	}

	static IF_Menu Menu()
	{
		return Scene.Menu(Scene.Interface(), IF_MENU_ID.SHOP_1);
	}

	/// <summary>Line width in small-font pixels: each glyph's advance plus 1, a word gap 3 plus 1, less the last 1.</summary>
	static float Width(string line)
	{
		float w = -1;
		foreach (char c in line)
			w += c == ' ' ? 4 : IF_Char_small.GetItem(c).xAdvance + 1;
		return w;
	}

	[Fact]
	public void InterfaceLaysOutACornerElementAndItsChildDeeper()
	{
		Scene.New();
		IF_Menu menu = Menu();
		IF_Image1x1 box = Vis<IF_Image1x1>(menu, 10, 20, 200, 100);
		box.anchor = IF_ANCHOR.UpperLeft;
		box.offset = 1;
		IF_Image1x1 inner = Vis<IF_Image1x1>(box, 0, 0, 50, 40);
		inner.anchor = IF_ANCHOR.LowerRight;
		Scene.Wake();

		// UpperLeft: left and top edges on the screen's (7.68 units high), moved by the position; y is drawn negated.
		float left = -0.5f * Screen.width * InputManager.pixelSize + 0.1f, top = 3.84f - 0.2f;
		Vector3[] v = M(box).vertices, w = M(inner).vertices;
		Near(left, v[0].x); Near(left + 2, v[2].x); Near(top, v[1].y); Near(top - 1, v[0].y);
		// LowerRight: right and bottom edges on the parent's.
		Near(left + 1.5f, w[0].x); Near(left + 2, w[2].x); Near(top - 0.6f, w[1].y); Near(top - 1, w[0].y);
		// Depth 0 less its own offset; the child one level plus the offset deeper.
		Near(-0.1f, v[0].z);
		Near(-0.2f, w[0].z);
	}

	[Fact]
	public void ImagesBuildTheirMeshesAndAMultiImageSwitchesItsRect()
	{
		Scene.New();
		IF_Menu menu = Menu();
		IF_Image1x1 one = Vis<IF_Image1x1>(menu, 0, 0, 100, 100);
		IF_Image3x1 row = Vis<IF_Image3x1>(menu, 0, 0, 1000, 100);
		row.centerSize = 0.5f;
		row.stretchSize = 600;
		IF_Image1x3 col = Vis<IF_Image1x3>(menu, 0, 0, 100, 1000);
		IF_Image3x3 nine = Vis<IF_Image3x3>(menu, 0, 0, 100, 100);
		IF_Image3x3Hole frame = Vis<IF_Image3x3Hole>(menu, 0, 0, 100, 100);
		IF_ImageMulti1x1 multi = Vis<IF_ImageMulti1x1>(menu, 0, 0, 100, 100);
		multi.rect = new Rect[] { new Rect(0, 0, 64, 64), new Rect(128, 64, 64, 64) };
		Scene.Wake();

		int[] counts = new int[12];
		IF_ElementVisible[] all = { one, row, col, nine, frame, multi };
		for (int i = 0; i < 6; i++)
		{
			counts[2 * i] = M(all[i]).vertices.Length;
			counts[2 * i + 1] = M(all[i]).triangles.Length;
		}
		Assert.Equal(new[] { 4, 6, 8, 18, 8, 18, 16, 54, 16, 48, 4, 6 }, counts);
		// Width 10, stretch 6, centre 0.5 and centre size 0.5: the caps are (10 - 6) * 0.25 wide.
		Vector3[] r = M(row).vertices;
		Near(1, r[2].x - r[0].x);
		Near(1, r[6].x - r[4].x);
		Near(0.75f, M(multi).uv[0].y);

		multi.SetIndex(1);
		// Rect 1 in texels over 256, V counted from the top.
		Vector2[] uv = M(multi).uv;
		Assert.Equal(new Vector2(0.5f, 0.5f), uv[0]);
		Assert.Equal(new Vector2(0.75f, 0.75f), uv[2]);
	}

	[Fact]
	public void MenuBackgroundIsAQuadOrAFrameAroundAHoleAndPlaneIsAQuad()
	{
		Scene.New();
		InterfaceAPvDZ root = Scene.Interface();
		IF_Menu plain = Scene.Menu(root, IF_MENU_ID.SHOP_1);
		plain.mat = Mat();
		IF_Menu holed = Scene.Menu(root, IF_MENU_ID.SHOP_2);
		holed.mat = Mat();
		holed.holeSize = new Vector2(200, 100);
		holed.holeOffset = new Vector2(100, 0);
		holed.backOffset = 0.5f;
		Plane plane = Scene.Add<Plane>("Plane");
		plane.gameObject.AddComponent<MeshFilter>();
		plane.meshRect = new Rect(1, 2, 3, 4);
		plane.uvRect = new Rect(0, 0.5f, 0.25f, 0.5f);
		Scene.Wake();

		float w = Screen.width * InputManager.pixelSize;
		Mesh a = M(plain);
		Near(-w / 2, a.vertices[0].x);
		Near(3.84f, a.vertices[0].y);
		Near(7.68f / w, a.uv[0].y);
		Assert.Equal(new[] { 0, 3, 2, 2, 1, 0 }, a.triangles);
		plain.SetColor(Color.red);
		Assert.Equal(new[] { Color.red, Color.red, Color.red, Color.red }, M(plain).colors);

		// A 2 x 1 hole at +1, 0: the front rim, then the same rim pushed back.
		Mesh b = M(holed);
		Assert.Equal(12, b.vertices.Length);
		Assert.Equal(30, b.triangles.Length);
		Near(0, b.vertices[4].x); Near(0.5f, b.vertices[4].y); Near(2, b.vertices[6].x); Near(-0.5f, b.vertices[6].y);
		Near(0.5f, b.vertices[8].z);
		holed.SetColor(Color.red);
		Assert.Empty(M(holed).colors);

		Mesh q = M(plane);
		Assert.Equal(new[] { new Vector3(1, 2, 0), new Vector3(4, 2, 0), new Vector3(4, 6, 0), new Vector3(1, 6, 0) }, q.vertices);
		Assert.Equal(new[] { new Vector2(0, 0.5f), new Vector2(0.25f, 0.5f), new Vector2(0.25f, 1), new Vector2(0, 1) }, q.uv);
		Assert.Equal(new[] { 0, 3, 2, 2, 1, 0 }, q.triangles);
	}

	[Fact]
	public void TextDrawsOneQuadPerGlyphOnItsLines()
	{
		Scene.New();
		IF_Text t = Vis<IF_Text>(Menu(), 0, 0, 0, 0);
		t.text = "ab c\nde";
		Scene.Wake();

		Vector3[] v = M(t).vertices;
		Assert.Equal(20, v.Length);
		Assert.Equal(30, M(t).triangles.Length);
		// Scale 1 draws a font pixel 0.02 units: 'c' one word gap after 'b', 'd' one line under 'a'.
		Near(v[4].x + (Width("b c") - Width("c")) * 0.02f, v[8].x);
		Near(v[0].y - IF_Char_small.LINE_HEIGHT * 0.02f, v[12].y);
	}

	[Fact]
	public void AlignmentMovesLinesAndGetSizeGrowsWithTheText()
	{
		Scene.New();
		IF_Menu menu = Menu();
		IF_Text[] t = new IF_Text[3];
		for (int i = 0; i < 3; i++)
		{
			t[i] = Vis<IF_Text>(menu, 0, 0, 0, 0);
			t[i].text = "ab";
			t[i].align = (IF_ANCHOR)i;
		}
		IF_Text two = Vis<IF_Text>(menu, 0, 0, 0, 0);
		two.text = "ab\nab c";
		Scene.Wake();

		float w = Width("ab"), x = M(t[0]).vertices[0].x;
		Near(x + Mathf.Floor(-w * 0.5f) * 0.02f, M(t[1]).vertices[0].x);
		Near(x - w * 0.02f, M(t[2]).vertices[0].x);
		float line = IF_Char_small.LINE_HEIGHT * 0.02f;
		Assert.Equal(new Vector2(w * 0.02f, line), t[0].GetSize());
		Near(Width("ab c") * 0.02f, two.GetSize().x);
		Near(2 * line, two.GetSize().y);
	}

	[Fact]
	public void AnAccentSitsCentredOnItsLetterAndSetNewWidthKeepsTheOtherEdge()
	{
		Scene.New();
		IF_Menu menu = Menu();
		IF_Text t = Vis<IF_Text>(menu, 0, 0, 0, 0);
		t.text = "\u00e9";
		IF_Image3x1 bar = Vis<IF_Image3x1>(menu, 0, 100, 200, 50);
		bar.centerSize = 0.5f;
		Scene.Wake();

		// The font draws the letter as e and a mark: the mark centred over the e, lifted by its height.
		Vector3[] v = M(t).vertices;
		Assert.Equal(8, v.Length);
		IF_Char e = IF_Char_small.GetItem('e'), mark = IF_Char_small.GetItem('\u0301');
		Near(v[0].x + (e.textureRect.width - mark.textureRect.width) * 0.5f * 0.02f, v[4].x);
		Near(v[0].y + e.textureRect.height * 0.02f, v[4].y);

		float left = M(bar).vertices[0].x, right = M(bar).vertices[6].x;
		Near(2, right - left);
		bar.SetNewWidth(1.5f, true);
		Near(right - 1.5f, M(bar).vertices[0].x);
		Near(right, M(bar).vertices[6].x);
		bar.SetNewWidth(1, false);
		Near(right - 1.5f, M(bar).vertices[0].x);
		Near(right - 0.5f, M(bar).vertices[6].x);
	}

	[Fact]
	public void TextRowsComeInTheLanguageSetAndJapaneseUsesTheAsianFont()
	{
		LANGUAGE[] languages = { LANGUAGE.german, LANGUAGE.japanese };
		foreach (LANGUAGE language in languages)
		{
			Scene.New();
			Localization_APvDZ.language = language;
			IF_Text t = Vis<IF_Text>(Menu(), 0, 0, 0, 0);
			t.textID = (TEXT_ID)2;
			t.text = "x";
			Scene.Wake();
			string s = LocalizedTexts.values[2].values[(int)language];
			Assert.Equal(s, t.text);
			Assert.Equal(4 * s.Length, M(t).vertices.Length);
			if (language == LANGUAGE.japanese)
			{
				// The Asian atlas at 8 texels a font pixel, 0.4 of padding; small Asian text 1.77 times as big.
				Near((IF_Char_asia.GetItem(s[0]).textureRect.x - 0.4f) * 8 / 256, M(t).uv[0].x);
				Near(IF_Char_asia.LINE_HEIGHT * 0.02f * 1.77f, t.GetSize().y);
			}
		}
	}

	[Fact]
	public void CloseButtonComesBackAfterCountingDown()
	{
		Scene.New();
		InterfaceAPvDZ root = Scene.Interface();
		IF_Menu menu = Scene.Menu(root, IF_MENU_ID.SHOP_1);
		Scene.Menu(root, IF_MENU_ID.SHOP_2);
		IF_ButtonClose close = Vis<IF_ButtonClose>(menu, 0, 0, 300, 300);
		close.timer = Vis<IF_Text>(close, 0, 0, 0, 0);
		close.button = Vis<IF_ButtonColor1x1>(close, 0, 0, 200, 100);
		close.button.menuID = IF_MENU_ID.SHOP_2;
		IF_Interface.menuID = IF_MENU_ID.SHOP_1;
		Scene.Wake();

		// 3 shown seconds at 0.66 a second: "3" to 1.5 s, "2" to 3 s, "1" to 4.5 s.
		float[] at = { 1f, 1.5f, 1.5f };
		for (int i = 0; i < 3; i++)
		{
			Scene.Frames(at[i]);
			IF_Char digit = IF_Char_small.GetItem((char)('3' - i));
			Near((digit.textureRect.x * 0.75f - 0.3f) * 8 / 256, M(close.timer).uv[0].x);
			Assert.False(close.button.gameObject.active);
			Scene.Tap(close.button);
		}
		Assert.Same(menu, IF_Menu.active);
		Scene.Frames(0.6f);
		Assert.True(close.button.gameObject.active);
		Assert.Empty(M(close.timer).vertices);
		Scene.Tap(close.button);
		Assert.Equal(IF_MENU_ID.SHOP_2, IF_Menu.active.id);
	}

	[Fact]
	public void CircleColoursTrianglesUpToItsFill()
	{
		Scene.New();
		IF_Circle c = Vis<IF_Circle>(Menu(), 0, 0, 100, 100);
		c.fill = 0.3f;
		Scene.Wake();

		// 0.3 passes the top-left corner (ceil((0.3 - 0.125) * 4) = 1): triangles 0 and 1 fan from the filled centre.
		Mesh m = M(c);
		int[] tri = m.triangles;
		Assert.Equal(new[] { 1, 1, 0, 0, 0, 0, 0 }, new[] { tri[0], tri[3], tri[6], tri[9], tri[12], tri[15], tri[18] });
		Color[] col = m.colors;
		Color f = c.fillColor, w = c.color;
		Assert.Equal(new[] { w, f, f, f, w, w, w, w, f, w }, col);
		// The fill edge on the left side of the box.
		Near(-0.5f, m.vertices[8].x);
		Near(424f / 256, m.uv[3].x);

		// Full: the base colour and the other atlas column.
		c.SetFill(1.5f);
		Assert.All(M(c).colors, x => Assert.Equal(w, x));
		Near(564f / 256, M(c).uv[3].x);
	}

	[Fact]
	public void CarrotProgressMarksFromTheLast()
	{
		Scene.New();
		CarrotProgress p = Vis<CarrotProgress>(Menu(), 0, 0, 50, 50);
		p.rectIcon = new Rect(0, 0, 64, 64);
		p.rectCheck = new Rect[] { new Rect(64, 0, 64, 64), new Rect(128, 0, 64, 64), new Rect(192, 0, 64, 64) };
		Scene.Wake();

		p.Init(3);
		Assert.Equal(36, M(p).triangles.Length);
		p.Mark(true);
		p.Mark(false);
		// Icons in parts 0-2, marks in 3-5; U of a rect is its x over 256.
		Vector2[] uv = M(p).uv;
		float[] u = { uv[0].x, uv[12].x, uv[16].x, uv[20].x };
		Assert.Equal(new[] { 0f, 0.25f, 0.75f, 0.5f }, u);
	}

	[Fact]
	public void HintBackFitsItsTextAndHidesAllItsParts()
	{
		Scene.New();
		HintBack h = Vis<HintBack>(Menu(), 0, 0, 100, 60);
		h.text = Vis<IF_Text>(h, 0, 0, 0, 0);
		h.text.text = "abcdefgh\nab";
		h.all = Vis<IF_Image3x3Hole>(h, 0, 0, 100, 60);
		h.hole = Vis<IF_Image3x3>(h, 0, 0, 100, 60);
		h.arrow = Vis<IF_Image1x1>(h, 0, 0, 20, 20);
		Scene.Wake();

		Vector2 s = h.text.GetSize();
		Vector3[] v = M(h).vertices;
		// Height: the text's plus 0.3; the right columns move out by the text width less the left column (1 * 0.5).
		Near(s.y + 0.3f, v[1].y - v[8].y);
		Near(1 + s.x - 0.5f, v[6].x - v[0].x);
		Near(s.x * 0.5f - 0.12f, h.text.transform.localPosition.x);

		Component[] parts = { h, h.text, h.all, h.hole, h.arrow };
		h.SetVisible(false);
		Assert.All(parts, p => Assert.False(p.renderer.enabled));
		h.SetVisible(true);
		Assert.All(parts, p => Assert.True(p.renderer.enabled));
	}
}
