using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation.Ch
{
    /// <summary>
    /// The texts the part, offcut and nesting editors log; the resource did not come with the commit: reading one throws.
    /// </summary>
    internal static class Strings
    {
        internal static string drafterHandlerNotInitialized => throw new NotSupportedException("Ch.Strings.drafterHandlerNotInitialized: its text did not come with the commit");
        internal static string drafterHandlerOpenDrafterAgi => throw new NotSupportedException("Ch.Strings.drafterHandlerOpenDrafterAgi: its text did not come with the commit");
        internal static string drafterHandlerOpenDrafterAgi1 => throw new NotSupportedException("Ch.Strings.drafterHandlerOpenDrafterAgi1: its text did not come with the commit");
        internal static string drafterHandlerOpenDrafterAgi2 => throw new NotSupportedException("Ch.Strings.drafterHandlerOpenDrafterAgi2: its text did not come with the commit");
        internal static string drafterHandlerOpenDrafterOffcut => throw new NotSupportedException("Ch.Strings.drafterHandlerOpenDrafterOffcut: its text did not come with the commit");
        internal static string drafterHandlerOpenDrafterPart => throw new NotSupportedException("Ch.Strings.drafterHandlerOpenDrafterPart: its text did not come with the commit");
        internal static string drafterHandlerOperationUnsuccessful => throw new NotSupportedException("Ch.Strings.drafterHandlerOperationUnsuccessful: its text did not come with the commit");
        internal static string drafterHandlerResult => throw new NotSupportedException("Ch.Strings.drafterHandlerResult: its text did not come with the commit");
        internal static string solrozoCamHandlerResult => throw new NotSupportedException("Ch.Strings.solrozoCamHandlerResult: its text did not come with the commit");
    }
}
