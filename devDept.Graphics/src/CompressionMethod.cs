/// <summary>
/// Byte-sized enumeration whose one member, DeflateWithSlidingWindow, has the value zero.
/// </summary>
internal enum CompressionMethod : byte
{
	DeflateWithSlidingWindow = 0,
}
