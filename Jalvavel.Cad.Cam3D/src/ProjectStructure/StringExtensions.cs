using System.Diagnostics;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Debug output of messages.
/// </summary>
internal static class StringExtensions
{
    /// <summary>
    /// Writes the message to the debug listeners.
    /// </summary>
    public static void DebugPrint(this string message) => Debug.WriteLine(message);
}
