using System;

namespace Jalvavel.Interfaces.Feedback.Renrimex.Import
{
    // The link identifier the import's LinkObjectInfo names; no part holds it (value chosen, distinct among this DLL's feedback imports).
    public static class LINK_FILE_TYPE
    {
        public const int LINK_OT_DATA = 2;
    }

    public partial class Import
    {
        // The raw-database table the machine's system alarms are bulk-saved to (SystemFlag.InsertSystemFlags); nothing shows its name.
        public static string SystemAlarmsTable => throw new NotSupportedException("Import.SystemAlarmsTable: its value did not come with the commit");
    }
}
