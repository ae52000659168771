/*
 * Declares the COM QueryInterface, AddRef and Release methods under a fixed interface Guid.
 */
using System.Runtime.InteropServices;

[Guid("00000000-0000-0000-C000-000000000046")]
internal interface IComPointer
{
	ErrorCode QueryInterface(ref System.Guid interfaceId, out System.IntPtr pointer);
	int AddRef();
	int Release();
}
