/// <summary>
/// A disposable byte reader with length, position, peek, seek and buffered read operations.
/// </summary>
internal interface IStreamReader : System.IDisposable
{
	long Length();
	bool IsAtEnd();
	byte ReadByte();
	long Position();
	byte? PeekByte();
	bool CanSeek();
	void Seek(long position);
	int Read(byte[] buffer, int? count);
}
