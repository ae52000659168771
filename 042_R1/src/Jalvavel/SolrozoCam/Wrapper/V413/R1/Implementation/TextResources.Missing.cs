using System;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// The user interface's message texts and the nesting entity and field keys it reads with them; none came with the commit:
    /// reading one throws.
    /// </summary>
    internal static class TextResources
    {
        internal static string SolrozoCAMIsNotReachable => throw new NotSupportedException("TextResources.SolrozoCAMIsNotReachable: its text did not come with the commit");
        internal static string FunctionnalError => throw new NotSupportedException("TextResources.FunctionnalError: its text did not come with the commit");
        internal static string NestingEntityKey => throw new NotSupportedException("TextResources.NestingEntityKey: its value did not come with the commit");
        internal static string NestingSequenceEntityKey => throw new NotSupportedException("TextResources.NestingSequenceEntityKey: its value did not come with the commit");
        internal static string SequenceFullNameField => throw new NotSupportedException("TextResources.SequenceFullNameField: its value did not come with the commit");
        internal static string CriticalNestingEntityKey => throw new NotSupportedException("TextResources.CriticalNestingEntityKey: its value did not come with the commit");
    }
}
