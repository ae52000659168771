/*
 * Copies a stream from its current position to its end into a new byte array.
 */
namespace ObvaTec.Extensions;

public static class StreamExtensions
{
    public static byte[] ToBytes(this Stream input)
    {
        using var memoryStream = new MemoryStream();
        input.CopyTo(memoryStream);
        return memoryStream.ToArray();
    }
}
