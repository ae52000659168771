// Written from its one caller (ExportTracking's LinkObjectInfo attribute, which takes an int); no piece holds it.
namespace Jalvavel.Interfaces.Minonix.ExportTracking
{
    internal static class LinkObjectNumber
    {
        /// <summary>The link identifier of the tracking export: the carriage export of the same link type holds 0 (chosen).</summary>
        public const int ExportTracking = 1;
    }
}
