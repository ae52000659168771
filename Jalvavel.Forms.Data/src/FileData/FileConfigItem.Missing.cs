using System;

namespace Jalvavel.Forms.Data.FileData
{
    public abstract partial class FileConfigItem
    {
        // No caller shows the columns that take the two user ids, so the statement cannot be written.
        public string GetInsertQuery(int usrIdc, int usrIdm)
        {
            throw new NotSupportedException("FileConfigItem.GetInsertQuery: its body did not come with the commit");
        }
    }
}
