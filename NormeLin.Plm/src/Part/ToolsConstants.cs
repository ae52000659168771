using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The SQL text pieces Part_Factory.GetPartForPartView builds its part-view query from.
    /// The texts did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class ToolsConstants
    {
        public static string TOOLSTT0022_TOOL_LIST
        {
            get { throw new NotSupportedException("ToolsConstants.TOOLSTT0022_TOOL_LIST: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT__1
        {
            get { throw new NotSupportedException("ToolsConstants.REQ_SQLSELECT__1: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT__2b
        {
            get { throw new NotSupportedException("ToolsConstants.REQ_SQLSELECT__2b: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT__3b
        {
            get { throw new NotSupportedException("ToolsConstants.REQ_SQLSELECT__3b: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT__4
        {
            get { throw new NotSupportedException("ToolsConstants.REQ_SQLSELECT__4: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT__7
        {
            get { throw new NotSupportedException("ToolsConstants.REQ_SQLSELECT__7: its body did not come with the commit"); }
        }
    }
}
