using System;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class RemoveScribingAssemblyAction
    {
        // The CAM head keys of the construction and drawing background links that the action resets to "0"; their names did
        // not come with the commit and no part holds them.
        private static class LINK_TYPE
        {
            public static string LT_CNSTRCTBG => throw new NotSupportedException("LINK_TYPE.LT_CNSTRCTBG: the head key did not come with the commit");
            public static string LT_DRWBG => throw new NotSupportedException("LINK_TYPE.LT_DRWBG: the head key did not come with the commit");
        }
    }
}
