using System;

namespace Jalvavel.Solrozo.Base.Model
{
    // A member of another version that NesterApplication.Run calls (only when DrafterIniBlock.IsCheckSynchronization is
    // on) for the CAM program's work file, such as C:\Solrozo\Work\Nesting.agi; nothing in the tree shows its body.
    public partial class RemoteTool
    {
        public static string GetItemFile(string extension, string folder)
        {
            throw new NotSupportedException("RemoteTool.GetItemFile: its body did not come with the commit");
        }
    }
}
