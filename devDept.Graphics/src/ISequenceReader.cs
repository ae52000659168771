/*
 * Turns a read-only list of source items into an enumerable of item results.
 */
using System.Collections.Generic;

internal interface ISequenceReader
{
	IEnumerable<ItemResult> ReadItems(IReadOnlyList<SourceItem> items);
}
