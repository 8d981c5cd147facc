using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The big bitmap font: the small font's characters and accent table at a larger size, on a grid
/// of the same texture, to the right of the small font's grid.
/// </summary>
public static class IF_Char_big
{
	/// <summary>
	/// Height of a line: glyph 14 (11 above the baseline, 3 below) and 1 free at top and bottom.
	/// </summary>
	public const float LINE_HEIGHT = 16.0f;
	/// <summary>
	/// From the top of a line to the baseline.
	/// </summary>
	public const float LINE_OFFSET = 12.0f;
	
	private const int LEFT = IF_Char_small.COLUMNS * IF_Char_small.CELL_WIDTH;
	private const int COLUMNS = 12;
	private const int CELL_WIDTH = 11;
	private const int CELL_HEIGHT = 16;
	private const int WIDTH = 9;
	private const int HEIGHT = 14;
	private const int DESCENT = 3;
	private const int MARK_WIDTH = 5;
	private const int MARK_HEIGHT = 3;
	
	private static Dictionary<char, IF_Char> _chars = new Dictionary<char, IF_Char>();
	private static IF_Char _fallback;
	private static IF_Replace[] _replace;
	
	static IF_Char_big()
	{
		_fallback = IF_Char_small.Layout(_chars, LEFT, COLUMNS, CELL_WIDTH, CELL_HEIGHT, WIDTH, HEIGHT, DESCENT, MARK_WIDTH, MARK_HEIGHT);
		_replace = IF_Char_small.Replaces(true);
	}
	
	/// <summary>
	/// The glyph of c, or the fallback box.
	/// </summary>
	public static IF_Char GetItem(char c)
	{
		return IF_Char_small.Find(_chars, _fallback, c);
	}
	
	/// <summary>
	/// The text as this font draws it: typographic characters made plain, accented letters as base
	/// letter and mark.
	/// </summary>
	public static string Replace(string text)
	{
		return IF_Char_small.Apply(_replace, text);
	}
}
