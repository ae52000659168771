using System;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// The user interface's message texts and the nesting entity and field keys it reads with them; none came with the commit:
    /// the texts each their own name in words (chosen); the keys throw.
    /// </summary>
    internal static class TextResources
    {
        internal static string SolrozoCAMIsNotReachable => "SolrozoCAM is not reachable";
        internal static string FunctionnalError => "Functional error";
        internal static string NestingEntityKey => throw new NotSupportedException("TextResources.NestingEntityKey: its value did not come with the commit");
        internal static string NestingSequenceEntityKey => throw new NotSupportedException("TextResources.NestingSequenceEntityKey: its value did not come with the commit");
        internal static string SequenceFullNameField => throw new NotSupportedException("TextResources.SequenceFullNameField: its value did not come with the commit");
        internal static string CriticalNestingEntityKey => throw new NotSupportedException("TextResources.CriticalNestingEntityKey: its value did not come with the commit");
    }
}
