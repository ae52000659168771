using System;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// The engine's nesting type and field names that the user interface's transfer to the nester reads (free-flow,
    /// progressive free-flow and layout-only nestings, a sequenced nesting's index list): no part holds the table and its
    /// values did not come with the commit, so reading one throws.
    /// </summary>
    internal static class Constants
    {
        internal static string TYPE_ACTCUT_NESTING_FREE_FLOW_NESTING => throw new NotSupportedException("Constants.TYPE_ACTCUT_NESTING_FREE_FLOW_NESTING: its value did not come with the commit");
        internal static string TYPE_ACTCUT_NESTING_PROGRESSIVE_FREE_FLOW_NESTING => throw new NotSupportedException("Constants.TYPE_ACTCUT_NESTING_PROGRESSIVE_FREE_FLOW_NESTING: its value did not come with the commit");
        internal static string TYPE_ACTCUT_NESTING_LAYOUT_ONLY_NESTING => throw new NotSupportedException("Constants.TYPE_ACTCUT_NESTING_LAYOUT_ONLY_NESTING: its value did not come with the commit");
        internal static string FIELD_ACTCUT_NESTING_SEQUENCE_NESTING_INDEX_LIST => throw new NotSupportedException("Constants.FIELD_ACTCUT_NESTING_SEQUENCE_NESTING_INDEX_LIST: its value did not come with the commit");
    }
}
