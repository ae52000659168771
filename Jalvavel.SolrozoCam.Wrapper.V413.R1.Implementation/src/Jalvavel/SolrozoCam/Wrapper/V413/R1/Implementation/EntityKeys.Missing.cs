using System;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>The nesting entity type the user interface gives created nestings their values in; no part holds its value: reading it throws.</summary>
    internal static class EntityKeys
    {
        internal static string NESTING_ENTITY => throw new NotSupportedException("EntityKeys.NESTING_ENTITY: its value did not come with the commit");
    }
}
