using System;

namespace Jalvavel.Forms
{
    public sealed partial class FormSpCncFolderManager
    {
        private static string SourceDirectoryName
        {
            get { throw new NotSupportedException("FormSpCncFolderManager.SourceDirectoryName: its body did not come with the commit"); }
        }

        private static string SourceDirectoryRootPath
        {
            get { throw new NotSupportedException("FormSpCncFolderManager.SourceDirectoryRootPath: its body did not come with the commit"); }
        }

        private static string LogDirectoryName
        {
            get { throw new NotSupportedException("FormSpCncFolderManager.LogDirectoryName: its body did not come with the commit"); }
        }
    }
}
