/*
 * Reads count glyph runs from an IStreamReader, given a render callback.
 */
using System.Collections.Generic;

internal interface IGlyphSource
{
	IReadOnlyList<GlyphRun> ReadGlyphs(int count, IStreamReader reader, RenderCallback callback);
}
