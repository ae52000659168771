/*
 * Reports an export outcome: 0 for success and 1 for error.
 */
namespace NormeLin.Base.ExportFlag
{
    public enum ExportStatus
    {
        Ok = 0,
        Error = 1
    }
}
