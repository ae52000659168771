/*
 * Decompresses input into output by pulling 81920-byte chunks from an Inflater until Read returns
 * 0.
 */
using System.IO;

internal sealed partial class DeflateDecoder
{
	public static void Decompress(Stream input, Stream output)
	{
		byte[] buffer = new byte[81920];
		Inflater inflater = new Inflater(input);
		while (true)
		{
			int read = inflater.Read(buffer, 0, buffer.Length);
			if (read > 0)
			{
				output.Write(buffer, 0, read);
				continue;
			}
			break;
		}
	}
}
