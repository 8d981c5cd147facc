using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The small bitmap font (also the Latin/Cyrillic character set and accent table the big font
/// shares). Glyphs lie on a grid of the font texture, one cell a character, in font pixels with
/// y down; accented letters are drawn as their base letter and an accent mark (a diacritic).
/// </summary>
public static class IF_Char_small
{
	/// <summary>
	/// Height of a line: glyph 10 (8 above the baseline, 2 below) and 1 free at top and bottom.
	/// </summary>
	public const float LINE_HEIGHT = 12.0f;
	/// <summary>
	/// From the top of a line to the baseline.
	/// </summary>
	public const float LINE_OFFSET = 9.0f;
	
	internal const int COLUMNS = 16;
	internal const int CELL_WIDTH = 8;
	internal const int CELL_HEIGHT = 12;
	private const int WIDTH = 6;
	private const int HEIGHT = 10;
	private const int DESCENT = 2;
	private const int MARK_WIDTH = 4;
	private const int MARK_HEIGHT = 2;
	
	/// <summary>
	/// Accent marks (combining grave, acute, circumflex, tilde, breve, diaeresis).
	/// </summary>
	internal const string MARKS = "\u0300\u0301\u0302\u0303\u0306\u0308";
	/// <summary>
	/// Characters beyond printable ASCII and Cyrillic А..я that have glyphs of their own.
	/// </summary>
	internal const string EXTRA = "¡¿©«»ÇçßıŒœÆæ";
	
	/// <summary>
	/// Accented letters, the letter each is drawn on and the mark put over it.
	/// </summary>
	internal const string ACCENTED = "ÀÁÂÄÈÉÊËÌÍÎÏÑÒÓÔÖÙÚÛÜŸàáâäèéêëìíîïñòóôöùúûüÿЁё";
	internal const string BASES = "AAAAEEEEIIIINOOOOUUUUYaaaaeeeeıııınoooouuuuyЕе";
	private const string GACD = "\u0300\u0301\u0302\u0308";
	internal const string ACCENTS = GACD + GACD + GACD + "\u0303" + GACD + GACD + "\u0308"
		+ GACD + GACD + GACD + "\u0303" + GACD + GACD + "\u0308" + "\u0308\u0308";
	
	/// <summary>
	/// Typographic characters written with plain ones.
	/// </summary>
	internal static readonly IF_Replace[] TYPOGRAPHIC = new IF_Replace[]
	{
		new IF_Replace('\u2013', "-"),
		new IF_Replace('\u2014', "-"),
		new IF_Replace('\u2026', "..."),
		new IF_Replace('\u201C', "\""),
		new IF_Replace('\u201D', "\""),
		new IF_Replace('\u201E', "\""),
		new IF_Replace('\u2018', "'"),
		new IF_Replace('\u2019', "'"),
		new IF_Replace('\u00A0', " "),
		new IF_Replace('\t', " "),
		new IF_Replace('\r', "")
	};
	
	private static Dictionary<char, IF_Char> _chars = new Dictionary<char, IF_Char>();
	private static IF_Char _fallback;
	private static IF_Replace[] _replace;
	
	static IF_Char_small()
	{
		_fallback = Layout(_chars, 0, COLUMNS, CELL_WIDTH, CELL_HEIGHT, WIDTH, HEIGHT, DESCENT, MARK_WIDTH, MARK_HEIGHT);
		_replace = Replaces(true);
	}
	
	/// <summary>
	/// Lays the characters on a grid of cells from x = left, one a cell, and returns the glyph of
	/// the cell after the last: a box drawn for any character the font lacks.
	/// </summary>
	internal static IF_Char Layout(Dictionary<char, IF_Char> chars, int left, int columns, int cellWidth, int cellHeight, int width, int height, int descent, int markWidth, int markHeight)
	{
		string characters = Characters();
		for (int i = 0; i < characters.Length; i++)
		{
			int x = left + (i % columns) * cellWidth + 1;
			int y = (i / columns) * cellHeight + 1;
			char c = characters[i];
			if (MARKS.IndexOf(c) >= 0)
			{
				// A mark stands on top of the glyph before it (IF_Text lifts it by that glyph's
				// height), so its bottom sits where the glyph's box starts.
				chars[c] = new IF_Char(c, c, x, y, markWidth, markHeight, 0, -descent, -markWidth, true);
			}
			else
			{
				chars[c] = new IF_Char(c, c, x, y, width, height, 0, -descent, 0);
			}
		}
		int n = characters.Length;
		return new IF_Char('\0', 0, left + (n % columns) * cellWidth + 1, (n / columns) * cellHeight + 1, width, height, 0, -descent, 0);
	}
	
	/// <summary>
	/// The glyph of c in a font's table, or its fallback box.
	/// </summary>
	internal static IF_Char Find(Dictionary<char, IF_Char> chars, IF_Char fallback, char c)
	{
		IF_Char item;
		return chars.TryGetValue(c, out item) ? item : fallback;
	}
	
	/// <summary>
	/// The characters with a glyph, in grid order: printable ASCII, Cyrillic А..я, the extras and
	/// the accent marks.
	/// </summary>
	private static string Characters()
	{
		StringBuilder s = new StringBuilder();
		for (char c = '!'; c <= '~'; c++)
		{
			s.Append(c);
		}
		for (char c = '\u0410'; c <= '\u044F'; c++)
		{
			s.Append(c);
		}
		s.Append(EXTRA);
		s.Append(MARKS);
		return s.ToString();
	}
	
	/// <summary>
	/// The typographic table, then each accented letter as its base letter, followed by its mark
	/// when withMarks (a font without marks drops the accent).
	/// </summary>
	internal static IF_Replace[] Replaces(bool withMarks)
	{
		IF_Replace[] table = new IF_Replace[TYPOGRAPHIC.Length + ACCENTED.Length];
		TYPOGRAPHIC.CopyTo(table, 0);
		for (int i = 0; i < ACCENTED.Length; i++)
		{
			string to = BASES[i].ToString();
			if (withMarks)
			{
				to += ACCENTS[i];
			}
			table[TYPOGRAPHIC.Length + i] = new IF_Replace(ACCENTED[i], to);
		}
		return table;
	}
	
	/// <summary>
	/// Applies a replace table to a text.
	/// </summary>
	internal static string Apply(IF_Replace[] table, string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		foreach (IF_Replace r in table)
		{
			text = text.Replace(r.from.ToString(), r.to);
		}
		return text;
	}
	
	/// <summary>
	/// The glyph of c, or the fallback box.
	/// </summary>
	public static IF_Char GetItem(char c)
	{
		return IF_Char_small.Find(_chars, _fallback, c);
	}
	
	/// <summary>
	/// The text as this font draws it (see Replaces).
	/// </summary>
	public static string Replace(string text)
	{
		return Apply(_replace, text);
	}
}
