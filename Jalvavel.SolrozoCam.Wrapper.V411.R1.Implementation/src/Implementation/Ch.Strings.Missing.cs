using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation.Ch
{
    /// <summary>
    /// The texts the part, offcut and nesting editors log; the resource did not come with the commit: each its own name in
    /// words (chosen), with the placeholders its callers format.
    /// </summary>
    internal static class Strings
    {
        internal static string drafterHandlerNotInitialized => "The drafter is not initialized";
        // drafterHandlerResult follows
        internal static string drafterHandlerOpenDrafterAgi => "Opening the drafter from an AGI file,";
        // then the AGI name and drafterHandlerOpenDrafterAgi2
        internal static string drafterHandlerOpenDrafterAgi1 => "Opening the drafter from the AGI file";
        internal static string drafterHandlerOpenDrafterAgi2 => "asked";
        internal static string drafterHandlerOpenDrafterOffcut => "Opening the drafter for the offcut {0}";
        internal static string drafterHandlerOpenDrafterPart => "Opening the drafter for the part {0}";
        // the error follows
        internal static string drafterHandlerOperationUnsuccessful => "The operation was unsuccessful: ";
        internal static string drafterHandlerResult => "result: {0}";
        internal static string solrozoCamHandlerResult => "SolrozoCam result: {0}";
    }
}
