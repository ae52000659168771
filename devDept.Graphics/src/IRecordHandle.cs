/*
 * A handle-based, disposable interface whose only own member is Flush, declared under a fixed
 * Guid.
 */
using System.Runtime.InteropServices;

[Guid("dbf2e947-8e6c-4254-9eee-7738f71386c9")]
[ComWrapper(typeof(ComAttributeType))]
internal interface IRecordHandle : IHandleBase, System.IDisposable
{
	void Flush();
}
