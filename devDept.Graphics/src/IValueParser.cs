/*
 * Parses indexed entries as Cab results, doubles or glyph span lists, using the Try pattern. Each
 * parse also has an overload that takes a Func<int, int?> resolver. GetState and GetCount expose
 * the parser state and the entry count.
 */
using System;
using System.Collections.Generic;

internal interface IValueParser
{
	ParserState GetState();
	bool TryParseCab(int index, out ParseResult result);
	bool TryParseCab(int index, Func<int, int?> resolver, out ParseResult result);
	bool TryParseDouble(int index, Func<int, int?> resolver, out double value);
	bool TryParseDouble(int index, out double value);
	bool TryParseSpans(int index, out IReadOnlyList<GlyphSpan> spans);
	bool TryParseSpans(int index, Func<int, int?> resolver, out IReadOnlyList<GlyphSpan> spans);
	int GetCount();
}
