/*
 * Extends a stream source with seek, resize, copy, commit, region lock and unlock, stat and clone
 * operations, and carries a fixed Guid and a ComWrapper attribute. CopyTo returns one long and
 * reports another through its written parameter.
 */
using System.Runtime.InteropServices;

[Guid("0000000c-0000-0000-C000-000000000046")]
[ComWrapper(typeof(ComAttribute))]
internal interface IRandomAccessStream : IStreamSource, IHandleBase, System.IDisposable
{
	long SeekTo(long offset, System.IO.SeekOrigin origin);
	void SetLength(long length);
	long CopyTo(IRandomAccessStream target, long count, out long written);
	void Attach(DeviceRegistry registry);
	void Commit();
	void LockRegion(long offset, long count, ByteRange range);
	void UnlockRegion(long offset, long count, ByteRange range);
	DataSink Stat(ObjectKey key);
	IRandomAccessStream Clone();
}
