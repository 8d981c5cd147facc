/*
 * Lays out a string as one quad per glyph in a single mesh, using one of three glyph sets chosen
 * by InterfaceAPvDZ.isAsia and isBig. Init optionally loads the string from the localized table,
 * floors the center to a 0.02 grid and calls SetText. SetText measures each line, places glyphs by
 * align and stores the scaled size that GetSize returns. Lines break only at '\n'.
 */
using UnityEngine;
public class IF_Text : IF_ElementVisible {
	
	public bool isBig;
	public IF_ANCHOR align;
	public bool whiteAsia;
	private static float EXTRA_SPACE_BETWEEN_SYMBOLS = 1.0f;
	public string text = string.Empty;
	public TEXT_ID textID = TEXT_ID.NO;
	public int scale = 1;
	
	public override void Init(Vector2 center, Vector2 size, int depth) {
		// Only ids strictly between NO and MAX_NUMBER index the table; otherwise text keeps its
		// assigned value.
		if ( textID > TEXT_ID.NO && textID < TEXT_ID.MAX_NUMBER ) {
			text = LocalizedTexts.values[(int)textID].values[(int)Localization_APvDZ.language];
		}
		base.Init (center, size, depth);
		// Floors to multiples of 0.02, so 0.137 becomes 0.12.
		_center.x = Mathf.Floor(50.0f*_center.x)/50.0f;
		_center.y = Mathf.Floor(50.0f*_center.y)/50.0f;
		_depth = depth;
		SetText (text);
	}
	
	private int _depth;
	
	private Vector2 _textSize = Vector2.zero;
	public Vector2 GetSize() {
		return _textSize;
	}
	
	public Vector2 SetText(string text) {
		// Glyph metrics are in pixels, and quads are sized in units times 2^scale, with the Asia
		// set enlarged further.
		float multiply = Mathf.Pow( 2.0f, scale );
		if ( InterfaceAPvDZ.isAsia ) {
			multiply *= (isBig) ? 2.48f : 1.77f;
			if ( scale == 2 && isBig ) {
				multiply /= 1.5f;
			}
			// In Asia mode these recolor the element on each call, with whiteAsia overriding
			// isBig.
			if ( isBig ) {
				color = Color.black;
			}
			if ( whiteAsia ) {
				color = Color.white;
			}
		}
		text = (InterfaceAPvDZ.isAsia) ? IF_Char_asia.Replace(text) : ( (isBig) ? IF_Char_big.Replace(text) : IF_Char_small.Replace(text) );
		string[] lines = text.Split( '\n' );
		string[][] words = new string[lines.Length][];
		// length counts characters only, without spaces or line breaks, so the mesh gets one quad
		// per glyph, diacritics included.
		int length = 0;
		for( int l = 0; l < lines.Length; l++ ) {
			words[l] = lines[l].Split( ' ' );
			for( int w = 0; w < words[l].Length; w++ ) {
				length += words[l][w].Length;
			}
		}
		CreateMesh( length*4, length*6 );
		int number = 0;
		float fullHeight = lines.Length*((InterfaceAPvDZ.isAsia) ? IF_Char_asia.LINE_HEIGHT : ( (isBig) ? IF_Char_big.LINE_HEIGHT : IF_Char_small.LINE_HEIGHT ) );
		
		int alignInt = (int)align;
		
		// align/3 picks the vertical start and align%3 the horizontal start. Values 0, 1 and 2
		// shift the start back by none, half or all of the block's height or the line's width.
		float currentY = Mathf.Floor( -(alignInt/3) * fullHeight * 0.5f );
		float maxWidth = 0.0f;
		for( int l = 0; l < lines.Length; l++ ) {
			IF_Char[][] chars = new IF_Char[words[l].Length][];
			float width = 0.0f;
			for( int w = 0; w < words[l].Length; w++ ) {
				string word = words[l][w];
				chars[w] = new IF_Char[word.Length];
				for( int v = 0; v < word.Length; v++ ) {
					chars[w][v] = (InterfaceAPvDZ.isAsia) ? IF_Char_asia.GetItem(word[v]) : ( (isBig) ? IF_Char_big.GetItem(word[v]) : IF_Char_small.GetItem(word[v]) );
					if ( !chars[w][v].isDiacritic ) {
						width += chars[w][v].xAdvance + EXTRA_SPACE_BETWEEN_SYMBOLS;
					}
				}
			}
			// Each non-diacritic glyph adds its xAdvance + 1 and each word gap adds 3 + 1, less a
			// final 1. Two words of two glyphs with xAdvance 5 give 24 + 4 - 1 = 27.
			width += (words[l].Length-1)*(3.0f+EXTRA_SPACE_BETWEEN_SYMBOLS) - EXTRA_SPACE_BETWEEN_SYMBOLS;
			if ( width > maxWidth ) {
				maxWidth = width;
			}
			
			float currentX;
			if ( !InterfaceAPvDZ.isAsia ) {
				// Non-Asia starts are floored to whole pixels. Asia widens the line by 2 and
				// starts 1 pixel in, without flooring.
				currentX = Mathf.Floor( -(alignInt%3) * width * 0.5f );
			}
			else {
				width += 2.0f;
				currentX = -(alignInt%3) * width * 0.5f + 1.0f;
			}
			
			for( int w = 0; w < words[l].Length; w++ ) {
				for( int v = 0; v < words[l][w].Length; v++ ) {
					IF_Char symbol = chars[w][v];
					Rect position;
					// The quad is padded around the glyph rectangle by half a pixel per side, or
					// 0.3 on standalone.
					if ( !APvDZ_Platform.isStandAlone ) {
						position = new Rect(
							_center.x + (currentX + symbol.offset.x-0.5f)*IF_ElementSized.UNITS_PER_PIXEL * multiply,
							_center.y + (-symbol.textureRect.height - symbol.offset.y + currentY + ( (InterfaceAPvDZ.isAsia) ? IF_Char_asia.LINE_OFFSET : ( (isBig) ? IF_Char_big.LINE_OFFSET : IF_Char_small.LINE_OFFSET ) ) - 0.5f)*IF_ElementSized.UNITS_PER_PIXEL * multiply,
							(symbol.textureRect.width+1.0f) * IF_ElementSized.UNITS_PER_PIXEL * multiply,
							(symbol.textureRect.height+1.0f) * IF_ElementSized.UNITS_PER_PIXEL * multiply
						);
					}
					else {
						position = new Rect(
							_center.x + (currentX + symbol.offset.x-0.3f)*IF_ElementSized.UNITS_PER_PIXEL * multiply,
							_center.y + (-symbol.textureRect.height - symbol.offset.y + currentY + ( (InterfaceAPvDZ.isAsia) ? IF_Char_asia.LINE_OFFSET : ( (isBig) ? IF_Char_big.LINE_OFFSET : IF_Char_small.LINE_OFFSET ) ) - 0.3f)*IF_ElementSized.UNITS_PER_PIXEL * multiply,
							(symbol.textureRect.width+0.6f) * IF_ElementSized.UNITS_PER_PIXEL * multiply,
							(symbol.textureRect.height+0.6f) * IF_ElementSized.UNITS_PER_PIXEL * multiply
						);
					}
					
					//working with diacritics
					if ( symbol.isDiacritic ) {
						IF_Char prev = ( (InterfaceAPvDZ.isAsia) ? IF_Char_asia.GetItem(words[l][w][v-1]) : ( (isBig) ? IF_Char_big.GetItem(words[l][w][v-1]) : IF_Char_small.GetItem(words[l][w][v-1]) ) );
						// currentX is already past the previous glyph, so subtracting its advance
						// returns to that glyph's start and adding half the width difference
						// centers the mark. With advance 6 and widths 6 and 2, the shift back is 7
						// - 2 = 5.
						position.x -= (prev.xAdvance + EXTRA_SPACE_BETWEEN_SYMBOLS - (prev.textureRect.width-symbol.textureRect.width)*0.5f)*IF_ElementSized.UNITS_PER_PIXEL * multiply;
						position.y -= prev.textureRect.height*IF_ElementSized.UNITS_PER_PIXEL * multiply;
					}
					
					Rect uvRect;
					// Off standalone, the UV padding matches the quad padding of half a pixel per
					// side.
					if ( !APvDZ_Platform.isStandAlone ) {
						uvRect = new Rect(
							(symbol.textureRect.x-0.5f)*8,
							(symbol.textureRect.y-0.5f)*8,
							(symbol.textureRect.width+1.0f)*8,
							(symbol.textureRect.height+1.0f)*8
						);
					}
					else if ( InterfaceAPvDZ.isAsia ) {
						uvRect = new Rect(
							(symbol.textureRect.x-0.4f)*8,
							(symbol.textureRect.y-0.4f)*8,
							(symbol.textureRect.width+0.8f)*8,
							(symbol.textureRect.height+0.8f)*8
						);
					}
					else {
						uvRect = new Rect(
							(symbol.textureRect.x*0.75f-0.3f)*8,
							(symbol.textureRect.y*0.75f-0.3f)*8,
							(symbol.textureRect.width*0.75f+0.6f)*8,
							(symbol.textureRect.height*0.75f+0.6f)*8
						);
					}
					
					Set1x1MeshPart( uvRect, color, (_depth-offset)*0.1f, position, number*4, number*6 );
					if ( !symbol.isDiacritic ) {
						currentX += symbol.xAdvance + EXTRA_SPACE_BETWEEN_SYMBOLS;
					}
					number++;
				}
				// Runs after every word, including the last, since currentX restarts on each line.
				currentX += 3.0f+EXTRA_SPACE_BETWEEN_SYMBOLS;
			}
			currentY += (InterfaceAPvDZ.isAsia) ? IF_Char_asia.LINE_HEIGHT : ( (isBig) ? IF_Char_big.LINE_HEIGHT : IF_Char_small.LINE_HEIGHT );
		}
		AssignMesh();
		
		// maxWidth excludes the Asia +2. Empty text gives zero quads and zero width but one line
		// of height.
		_textSize = new Vector2(maxWidth,fullHeight)*multiply*IF_ElementSized.UNITS_PER_PIXEL;
		
		return _textSize;
	}
}
