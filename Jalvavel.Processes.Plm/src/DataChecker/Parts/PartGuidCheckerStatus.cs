/*
 * Check states for part GUID data; every non-zero value has its own bit, so states can be OR-ed,
 * for example 0x0002 | 0x0004 = 0x0006.
 */
namespace Jalvavel.Processes.Plm.DataChecker.Parts
{
    public enum PartGuidCheckerStatus
    {
        Unchecked = 0x0000,
        Checked = 0x0001,
        AssemblyGuidRowMissing = 0x0002,
        PartGuidRowMissing = 0x0004,
        AssemblyExternalGuidMissing = 0x0008,
        PartExternalGuidMissing = 0x0010,
        AssemblyInternalGuidMissing = 0x0020,
        PartInternalGuidMissing = 0x0040
    }
}
