/*
 * Inflates all of source into destination in buffer-sized chunks, stopping when Read returns 0.
 */
using System.IO;

internal sealed partial class StreamInflater
{
	public static void CopyInflated(Stream source, Stream destination)
	{
		byte[] buffer = new byte[81920];
		Inflater inflater = new Inflater(source);
		while (true)
		{
			int read = inflater.Read(buffer, 0, buffer.Length);
			if (read <= 0)
			{
				break;
			}
			destination.Write(buffer, 0, read);
		}
	}
}
