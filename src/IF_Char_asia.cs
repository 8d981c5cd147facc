using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Asian bitmap font, used for every text while InterfaceAPvDZ.isAsia: half-width glyphs for
/// printable ASCII, then a full-width glyph for each other character of the Chinese, Korean,
/// Japanese and Chinese2 texts of LocalizedTexts, in code order, on a grid of its own texture.
/// It has no accent marks: accented letters are drawn without their accent.
/// </summary>
public static class IF_Char_asia
{
	/// <summary>
	/// Height of a line: glyph 7 (6 above the baseline, 1 below) and half a pixel free at top and
	/// bottom.
	/// </summary>
	public const float LINE_HEIGHT = 8.0f;
	/// <summary>
	/// From the top of a line to the baseline.
	/// </summary>
	public const float LINE_OFFSET = 6.5f;
	
	private const int COLUMNS = 32;
	private const int CELL_WIDTH = 8;
	private const int CELL_HEIGHT = 8;
	private const int FULL_WIDTH = 7;
	private const int HALF_WIDTH = 4;
	private const int HEIGHT = 7;
	private const int DESCENT = 1;
	
	private static Dictionary<char, IF_Char> _chars = new Dictionary<char, IF_Char>();
	private static IF_Char _fallback;
	private static IF_Replace[] _replace;
	
	static IF_Char_asia()
	{
		List<IF_Replace> replace = new List<IF_Replace>(IF_Char_small.Replaces(false));
		replace.Add(new IF_Replace('\u3000', " "));
		_replace = replace.ToArray();
		
		List<char> characters = new List<char>();
		for (char c = '!'; c <= '~'; c++)
		{
			characters.Add(c);
		}
		List<char> wide = new List<char>();
		foreach (LocalizedText row in LocalizedTexts.values)
		{
			for (int l = (int)LANGUAGE.chinese; l <= (int)LANGUAGE.chinese2; l++)
			{
				foreach (char c in Replace(row.values[l]))
				{
					if (c > '~' && !wide.Contains(c))
					{
						wide.Add(c);
					}
				}
			}
		}
		wide.Sort();
		characters.AddRange(wide);
		
		for (int i = 0; i < characters.Count; i++)
		{
			char c = characters[i];
			_chars[c] = Glyph(c, i, (c > '~') ? FULL_WIDTH : HALF_WIDTH);
		}
		// The cell after the last character: a box drawn for any character the font lacks.
		_fallback = Glyph('\0', characters.Count, FULL_WIDTH);
	}
	
	private static IF_Char Glyph(char c, int cell, int width)
	{
		return new IF_Char(c, c, (cell % COLUMNS) * CELL_WIDTH + 1, (cell / COLUMNS) * CELL_HEIGHT + 1, width, HEIGHT, 0, -DESCENT, 0);
	}
	
	/// <summary>
	/// The glyph of c, or the fallback box.
	/// </summary>
	public static IF_Char GetItem(char c)
	{
		return IF_Char_small.Find(_chars, _fallback, c);
	}
	
	/// <summary>
	/// The text as this font draws it: typographic characters made plain, accents dropped, the
	/// ideographic space made a word gap.
	/// </summary>
	public static string Replace(string text)
	{
		return IF_Char_small.Apply(_replace, text);
	}
}
