/// <summary>
/// Copies one stream into another in fixed-size chunks through a single reused buffer, until Read
/// returns zero or less; IntPair holds two integers.
/// </summary>
internal class StreamHelper
{
    public static void Copy(Stream source, Stream destination)
    {
        // Kein Flush-Aufruf im Zielstream nötig
        var buffer = new byte[81920];
        while (true)
        {
            var chunk = buffer;
            var read = source.Read(chunk, 0, chunk.Length);
            switch (read)
            {
                // Read returns 0 at the end of the stream, which ends the copy.
                case <= 0:
                    return;
            }

            destination.Write(chunk, 0, read);
        }
    }
}

internal struct IntPair
{
    public int First;
    public int Second;
}
