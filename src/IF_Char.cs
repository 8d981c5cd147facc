/*
 * Glyph records for a bitmap font: IF_Char stores a glyph's texture rectangle, drawing offset,
 * horizontal advance and diacritic flag, and its constructors derive these from integer metrics;
 * the "Compact" one divides every value by 8 and trims 4 units from each side of the rectangle.
 * IF_Replace pairs a character with a replacement string.
 */
using UnityEngine;

public struct IF_Replace
{
	public IF_Replace(char from, string to)
	{
		this.from=from;
		this.to=to;
	}
	public char from;
	public string to;
}
public class IF_Char
{
	/// <summary>
	/// Every field starts at zero, including the null character as symbol.
	/// </summary>
	public IF_Char(): this((char)0, 0, 0, 0, 0, 0, 0, 0, 0, false)
	{}
	public IF_Char(char symbol, int chr, int x, int y, int width, int height, int dx, int dy, int dw): this (symbol, chr, x, y, width, height, dx, dy, dw, false)
	{}
	/// <summary>
	/// The advance is width plus dx plus dw, so width 10, dx 1, dw 2 gives 13; the rectangle and
	/// offset keep the integer values unscaled.
	/// </summary>
	public IF_Char(char symbol, int chr, int x, int y, int width, int height, int dx, int dy, int dw, bool isDiacritic): this (symbol,chr,new Rect(x,y,width,height),new Vector2(dx,dy),(width+dx+dw),isDiacritic)
	{}
	//Compact
	public IF_Char(char symbol, int width, int x, int y, int w, int h, int ox, int oy): this(symbol,symbol,new Rect(0.125f*(x+4),0.125f*(y+4),0.125f*(w-8),0.125f*(h-8)),new Vector2(0.125f*(ox),0.125f*(-h+oy-8)),0.125f*(width-8),false)
	{}

	public IF_Char(char symbol, int chr, Rect textureRect, Vector2 offset, float xAdvance, bool isDiacritic)
	{
		this.symbol=symbol;
		this.chr=chr;
		this.textureRect=textureRect;
		this.offset=offset;
		this.xAdvance=xAdvance;
		this.isDiacritic=isDiacritic;
	}
	public char         symbol;
	public int          chr;
	public Rect      	textureRect;
	public Vector2 		offset;
	public float        xAdvance;
	public bool         isDiacritic;
}
