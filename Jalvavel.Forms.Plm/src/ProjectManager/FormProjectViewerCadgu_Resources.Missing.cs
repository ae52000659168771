// cadgu.Resources.FormProjectViewerCadgu_Resources: the project viewer's text table, in no part; declared from its callers (the manager's progress texts), each read throws.
using System;

namespace cadgu.Resources
{
    internal static class FormProjectViewerCadgu_Resources
    {
        internal static string Initialize
        {
            get { throw new NotImplementedException("FormProjectViewerCadgu_Resources.Initialize: the text table cadgu is in no part"); }
        }

        internal static string SetUIActivated
        {
            get { throw new NotImplementedException("FormProjectViewerCadgu_Resources.SetUIActivated: the text table cadgu is in no part"); }
        }
    }
}
