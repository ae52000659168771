/*
 * Writes single objects, raw blocks with an offset and a generation, and an offset-indexed table,
 * each to a given output stream.
 */
using System.Collections.Generic;
using System.IO;

internal interface IObjectWriter
{
	void WriteObject(IUnitValue value, Stream output);
	void WriteBlock(long offset, int generation, byte[] data, Stream output);
	void WriteIndexed(IReadOnlyDictionary<KeyType, long> offsets, KeyType root, Stream output, KeyType? info);
}
